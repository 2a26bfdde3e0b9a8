/*
 * Holds one page's big title, small title and image names, copying the constructor's arguments
 * into the object's own fields and list.
 */
using System.Collections.Generic;

namespace OobePCManager.Model
{
    public class WindowContent
    {
        public string bigTitle;
        public string smallTitle;
        public List<string> imageList = new List<string>();

        public WindowContent(string _bigTitle, string _smallTitle, List<string> _imageList)
        {
            ClearContent();
            bigTitle = _bigTitle;
            smallTitle = _smallTitle;
            // Copies each name into this object's list, so later changes to the caller's list
            // don't reach it; a null list throws here.
            foreach (string imageName in _imageList)
            {
                imageList.Add(imageName);
            }
        }

        private void ClearContent()
        {
            bigTitle = "";
            smallTitle = "";
            imageList.Clear();
        }
    }
}
