using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace JALTENIX.App.Tools
{
    /// <summary>
    /// Wraps a paginator so that its pages are laid out at the given page size with the given
    /// margin on every side.
    /// </summary>
    public class DocumentPaginatorWrapper : DocumentPaginator
    {
        private readonly DocumentPaginator _Paginator;
        private readonly Size _Margin;
        private Size _PageSize;

        public DocumentPaginatorWrapper(DocumentPaginator aPaginator, Size aPageSize, Size aMargin)
        {
            _Paginator = aPaginator;
            _Margin = aMargin;
            PageSize = aPageSize;
        }

        /// <summary>
        /// Gets the inner page moved inside the margins of a full-size page.
        /// </summary>
        public override DocumentPage GetPage(int pageNumber)
        {
            DocumentPage anInnerPage = _Paginator.GetPage(pageNumber);

            ContainerVisual aMovedVisual = new ContainerVisual();
            aMovedVisual.Children.Add(anInnerPage.Visual);
            aMovedVisual.Transform = new TranslateTransform(_Margin.Width, _Margin.Height);

            ContainerVisual aPageVisual = new ContainerVisual();
            aPageVisual.Children.Add(aMovedVisual);

            return new DocumentPage(aPageVisual, _PageSize, new Rect(_PageSize),
                new Rect(new Point(_Margin.Width, _Margin.Height), _Paginator.PageSize));
        }

        public override bool IsPageCountValid
        {
            get { return _Paginator.IsPageCountValid; }
        }

        public override int PageCount
        {
            get { return _Paginator.PageCount; }
        }

        /// <summary>
        /// The full page size; the inner paginator gets the size inside the margins.
        /// </summary>
        public override Size PageSize
        {
            get { return _PageSize; }
            set
            {
                _PageSize = value;
                _Paginator.PageSize = new Size(value.Width - 2 * _Margin.Width, value.Height - 2 * _Margin.Height);
            }
        }

        public override IDocumentPaginatorSource Source
        {
            get { return _Paginator.Source; }
        }
    }
}
