using Microsoft.Xna.Framework;
using XNACS1Lib;

namespace TordaNor
{
    /// <summary>
    /// A labelled, textured box placed by its center.
    /// </summary>
    public class PopupWindow : XNACS1Rectangle
    {
        // Takes a message and places it in the center of the popup window.
        
        // Takes an x and y coordinate of where the window should be located.

        // Takes a width and a height to describe the boxes size

        // Takes a texture file to set its texture equal to.

        public PopupWindow(string message, float posX, float posY, float w, float h, string tex)
        {
            Label = message;
            Center = new Vector2(posX, posY);
            Width = w;            
            Height = h;
            Texture = tex;

        }



    }
}
