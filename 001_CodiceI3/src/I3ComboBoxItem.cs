/*
 * Represents one combo box entry as display text plus an index into an image list. ToString
 * returns the text, so any code that renders items through ToString shows that text.
 */
namespace Codice.I3
{
    public class I3ComboBoxItem
    {
        private string mText;

        public string Text
        {
            get
            {
                return this.mText;
            }
            set
            {
                this.mText = value;
            }
        }
        
        private int mImageIndex;

        public int ImageIndex
        {
            get
            {
                return this.mImageIndex;
            }
            set
            {
                this.mImageIndex = value;
            }
        }

        public I3ComboBoxItem() : this("") {}
        
        /// <summary>
        /// Text-only items get image index -1, which I3ImageComboBox reads as "draw the text
        /// without an image".
        /// </summary>
        public I3ComboBoxItem(string text) : this(text, -1) {}
        
        public I3ComboBoxItem(string text, int imageIndex)
        {
            this.mText = text;
            this.mImageIndex = imageIndex;
        }
        
        public override string ToString()
        {
            return mText;
        }		
    }
}
