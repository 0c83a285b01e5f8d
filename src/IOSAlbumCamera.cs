/*
 * Turns base64 image text into a texture; LoadImage resizes the 1 by 1 placeholder to the image's
 * size.
 */
using System;
using UnityEngine;

public static class IOSAlbumCamera
{
    /// <summary>
    /// base64 转图片
    /// </summary>
    public static Texture2D Base64StringToTexture2D(string base64)
    {
        Texture2D texture = new Texture2D(1, 1);
        texture.LoadImage(Convert.FromBase64String(base64));
        return texture;
    }
}
