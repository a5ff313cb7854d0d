using System.Drawing;

namespace WSBuilder.Properties
{
    internal static class Resources
    {
        /// <summary>
        /// The card back, read anew on each call so that every box can turn its own copy.
        /// </summary>
        internal static Bitmap back
        {
            get { return (Bitmap)Form1.BinaryToImage("Resources/back.png"); }
        }
    }
}
