/*
 * Logs title and value joined by a colon, as "BMI:22.5".
 */
using UnityEngine;

public static class MyDebug
{
    public static void Add(string title, object value)
    {
        Debug.Log(title + ":" + value);
    }
}
