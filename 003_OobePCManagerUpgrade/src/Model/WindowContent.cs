/*
 * Holds one tour page's big title, small title and image pack URIs. The constructor copies the
 * given image list item by item, so later changes to the caller's list do not reach the page; a
 * null list throws.
 */
using System.Collections.Generic;
namespace OobePCManagerUpgrade.Model
{
    class WindowContent
    {
        public string bigTitle;
        public string smallTitle;
        public List<string> imageList = new List<string>();

        public WindowContent(string _bigTitle,string _smallTitle, List<string> _imageList)
        {
            this.ClearContent();
            this.bigTitle = _bigTitle;
            this.smallTitle = _smallTitle;
            foreach (var image in _imageList)
            {       
                this.imageList.Add(image);
            }
        }
        void ClearContent()
        {
            this.bigTitle = "";
            this.smallTitle = "";
            this.imageList.Clear();
        }
    }
}
