using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Xps.Packaging;
using System.Windows.Xps.Serialization;
using System.Windows.Markup;
using System.Printing;
using System.Windows.Xps;
using System.IO.Packaging;

using System.Windows.Documents.Serialization;

using System.Printing.IndexedProperties;

namespace JALTENIX.App.Tools
{
    public static class TFlowDocHelper
    {
        /// <summary>
        /// Generate a blank flow document at aFlowDoc
        /// </summary>
        public static void GenReportBlank( FlowDocument aFlowDoc )
        {
            aFlowDoc.Blocks.Clear();
            // set standard page width for printing...8.5x11 at 96dpi
            aFlowDoc.PageWidth = 816;
            aFlowDoc.PageHeight = 1056;
            // A column width far wider than the page keeps the document in one column instead of
            // splitting it into several.
            aFlowDoc.ColumnWidth = 999999;
            // 48 is half an inch at 96 dpi on each side, which leaves 720 x 960 for content.
            aFlowDoc.PagePadding = new Thickness(48, 48, 48, 48);
            aFlowDoc.FontFamily = new FontFamily("Arial");
            aFlowDoc.FontSize = 10;
        }

        /// <summary>
        /// Genereate header section
        /// </summary>
        /// <param name="anLogoImage">logo image to be placed at the far left</param>
        /// <param name="aTitle">Name Title</param>
        public static Section GenReportHeader(System.Windows.Controls.Image anLogoImage, string aTitle)
        {
            // create a section to hold the header paragraph
            var aHdrSection = new Section();
            aHdrSection.LineHeight = 1;
            aHdrSection.Background = new SolidColorBrush(Colors.Lavender);
            aHdrSection.Foreground = new SolidColorBrush(Colors.SteelBlue);
            aHdrSection.ClearFloaters = WrapDirection.None;

            var aLogoImage = new InlineUIContainer(anLogoImage);
            aLogoImage.BaselineAlignment = BaselineAlignment.Center;

            TextBlock aTitleTextBlock = new TextBlock();
            aTitleTextBlock.Text = aTitle;
            // The title is right-aligned in a fixed 570 width so it sits to the right of the logo.
            // The logo width plus 570 must stay within the 720 content width, or the title wraps
            // below the logo.
            aTitleTextBlock.Width = 570;
            aTitleTextBlock.TextAlignment = TextAlignment.Right;

            // create paragraph for title
            var aHdrPara = new Paragraph();
            aHdrPara.FontSize = 24;
            // MaxHeight lets the line grow to its tallest inline, the logo or the 24-point title,
            // rather than keeping the section's LineHeight of 1.
            aHdrPara.LineStackingStrategy = LineStackingStrategy.MaxHeight;
            aHdrPara.TextAlignment = TextAlignment.Left;
            aHdrPara.Inlines.Add(aLogoImage);    // add logo
            aHdrPara.Inlines.Add(aTitleTextBlock);

            // add paragraph to section and return section
            aHdrSection.Blocks.Add(aHdrPara);
            return aHdrSection;
        }
        
        /// <summary>
        /// Format table before adding rows and columns
        /// </summary>
        public static void FormatTable(Table aTable)
        {
            // set cell properties
            aTable.CellSpacing = 0;
            aTable.Padding = new Thickness(0);

            // - setup all the properties
            aTable.Background = Brushes.White;
            aTable.BorderBrush = Brushes.Gray;
            aTable.BorderThickness = new Thickness(1);
        }

        /// <summary>
        /// Generate all the table columns
        /// </summary>
        public static void GenTableColumns(Table aTable, int NumberOfColumns, Brush BgColor1, Brush BgColor2, bool UseAlternatingColors = true)
        {
            // Each new column is addressed by the loop index, so the table must have no columns
            // yet.
            for (int empcount = 0; empcount < NumberOfColumns; empcount++)
            {
                // - add in all the column widths
                aTable.Columns.Add(new TableColumn());

                // set alternating column colors
                if (UseAlternatingColors)
                {
                    // Even indexes get BgColor2 and odd ones get BgColor1, so three columns come
                    // out as 2, 1, 2.
                    if ((empcount % 2) == 0)
                        aTable.Columns[empcount].Background = BgColor2;
                    else
                        aTable.Columns[empcount].Background = BgColor1;
                }
            }
        }

        /// <summary>
        /// Generate the table title row
        /// </summary>
        public static void GenTableTitleRow(Table aTable, int TitleColSpan, string Title)
        {
            // - setup the header row, but first set the group
            aTable.RowGroups.Add(new TableRowGroup());
            // RowGroups[0] is used even though a group was just added. This must be the first row
            // call on a table with no row groups, or the title lands in an existing group.
            aTable.RowGroups[0].Rows.Add(new TableRow());
            var aTableTitleRow = aTable.RowGroups[0].Rows[0];

            aTableTitleRow.Background = Brushes.Silver;
            aTableTitleRow.FontSize = 16;
            aTableTitleRow.FontWeight = FontWeights.Bold;

            // add cell and paragraph
            aTableTitleRow.Cells.Add(new TableCell(new Paragraph(new Run(Title)) { Margin = new Thickness(5) }));
            // The span should equal the column count so the title stretches across the table.
            aTableTitleRow.Cells[0].ColumnSpan = TitleColSpan;
        }

        /// <summary>
        /// Generate table header row
        /// </summary>
        public static void GenTableHeaderRow(Table aTable, List<string> Headers, Brush ForegroundColor, Brush BackgroundColor)
        {
            if (aTable.RowGroups.Count < 1)
                aTable.RowGroups.Add(new TableRowGroup());

            aTable.RowGroups[0].Rows.Add(new TableRow());
            int RowNo = aTable.RowGroups[0].Rows.Count - 1;
            var aHeaderRow = aTable.RowGroups[0].Rows[RowNo];

            // - setup row attributes
            aHeaderRow.Foreground = ForegroundColor;
            aHeaderRow.Background = BackgroundColor;

            // - setup cell properties
            aHeaderRow.FontSize = 10;
            aHeaderRow.FontWeight = FontWeights.Bold;

            for (int empcount = 0; empcount < Headers.Count; empcount++)
            {
                // Format turns a null header into an empty cell instead of failing.
                aHeaderRow.Cells.Add(new TableCell(new Paragraph(new Run(string.Format("{0}", Headers[empcount]))) { Margin = new Thickness(3) }));
            }
        }

        /// <summary>
        /// Generate table data row
        /// </summary>
        public static void GenTableDataRow(Table aTable, List<string> Data, Brush ForegroundColor, Brush BackgroundColor, bool IsFirstColumnBold = false)
        {
            // A row group must already exist. Call the title or header row method first, or
            // indexing RowGroups[0] throws.
            aTable.RowGroups[0].Rows.Add(new TableRow());
            int RowNo = aTable.RowGroups[0].Rows.Count - 1;
            var aRow = aTable.RowGroups[0].Rows[RowNo];

            // - setup row attributes
            aRow.Foreground = ForegroundColor;
            aRow.Background = BackgroundColor;

            // - setup cell properties
            aRow.FontSize = 10;
            aRow.FontWeight = FontWeights.Normal;

            // - generate the table cells
            for (int empcount = 0; empcount < Data.Count; empcount++)
            {
                aRow.Cells.Add(new TableCell(new Paragraph(new Run(string.Format("{0}", Data[empcount]))) { Margin = new Thickness(3) }));
            }

            if (IsFirstColumnBold)
            {
                // An empty Data list gives a row with no cells, so there is nothing to make bold.
                if(aRow.Cells.Count > 0)
                    aRow.Cells[0].FontWeight = FontWeights.Bold;
            }
        }
    }
}
