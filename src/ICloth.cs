/*
 * Tags a clothing piece with a ClothType taken from its object name, and lists the types that
 * share its layer.
 */
using System.Collections.Generic;
using UnityEngine;

public class ICloth:MonoBehaviour
{
    public ClothType type;
    public Texture2D texture;

    public List<ClothType> shade = new List<ClothType>();

    void Start()
    {
        // The text after the first underscore is parsed as a ClothType, and a name with no
        // underscore throws.
        type =(ClothType)System.Enum.Parse(typeof(ClothType), name.Split('_')[1]);
        
        //与自己同层级的衣服
        shade.Add(type);

        //更高层级的衣服
        shade.Add(ClothType.Ddress);//裙子
        if(type == ClothType.Ddress)
        {
            shade.Add(ClothType.Jacket);
            shade.Add(ClothType.Pants);
        }
    }
}
