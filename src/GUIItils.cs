/*
 * Finds a named object's GUITexture and rescales its pixel inset so both sides follow the screen
 * width against a 1280-wide layout: a 128×72 inset on a 1920-wide screen becomes 192×108.
 */
using UnityEngine;

public static class GUIItils
{
    public static GUITexture FindAndFit(string name)
    {
        GUITexture tex = GameObject.Find(name).GetComponent<GUITexture>();
        Guitexscale.buttoncalculations(tex.pixelInset.width, tex.pixelInset.height, 1280, 720);
        tex.pixelInset = new Rect(0, 0, Screen.width / Guitexscale.ydashval, Screen.width / Guitexscale.zval);
        return tex;
    }
}
