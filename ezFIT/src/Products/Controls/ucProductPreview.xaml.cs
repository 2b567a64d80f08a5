/*
 * Mirrors the product image left to right when ReverseImage is set to true, by giving the image a
 * layout transform with a negative horizontal scale.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace ezFIT.Products.Controls
{
    /// <summary>
    /// Interaction logic for ucProductPreview.xaml
    /// </summary>
    public partial class ucProductPreview : UserControl
    {
        private bool m_ReverseImage = false;

        public bool ReverseImage
        {
            get { return m_ReverseImage; }
            set
            {
                m_ReverseImage = value;
                // Only a true value applies a transform; assigning false just stores the flag and
                // leaves any transform already on the image in place.
                if (m_ReverseImage == true)
                    FlipImageHorizontally();
            }
        }

        public ucProductPreview()
        {
            InitializeComponent();
        }

        #region Methods

        private void FlipImageHorizontally()
        {
            ScaleTransform lTransform = new ScaleTransform();
            // A ScaleX of -1 mirrors the image without changing its size, and as a LayoutTransform
            // it is applied before layout, so the image's layout slot matches the flipped image.
            lTransform.ScaleX = -1;
            imgProduct.LayoutTransform = lTransform;
        }

        #endregion
    }
}
