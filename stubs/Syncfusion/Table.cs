// Stand-in for the table types of Syncfusion DocIO, a paid report library that is not served:
// tables of rows and cells, and the row format (paddings and borders) that ResetCells applies.
using System.Collections.Generic;

namespace Syncfusion.DocIO.DLS {
    public interface IWTable {
        WTableCell this[int row, int column] { get; }

        WTableRowCollection Rows { get; }

        // Makes rows x columns empty cells of equal width; width is the whole table width in points.
        void ResetCells(int rows, int columns, RowFormat format, float width);
    }

    internal sealed class WTable : IWTable {
        internal RowFormat Format { get; private set; } = new RowFormat();

        public WTableRowCollection Rows { get; } = new WTableRowCollection();

        public WTableCell this[int row, int column] => Rows[row].Cells[column];

        public void ResetCells(int rows, int columns, RowFormat format, float width) {
            Format = format ?? new RowFormat();
            Rows.List.Clear();
            for (var i = 0; i < rows; i++) {
                var row = new WTableRow();
                for (var j = 0; j < columns; j++) {
                    row.Cells.Add(new WTableCell { Width = width / columns });
                }
                Rows.List.Add(row);
            }
        }
    }

    public sealed class WTableRowCollection {
        internal WTableRowCollection() {
        }

        internal List<WTableRow> List { get; } = new List<WTableRow>();

        public int Count => List.Count;

        public WTableRow this[int index] => List[index];
    }

    // Height is in points; 0 leaves the height to the content.
    public sealed class WTableRow {
        internal WTableRow() {
        }

        internal List<WTableCell> Cells { get; } = new List<WTableCell>();

        public float Height { get; set; }

        public TableRowHeightType HeightType { get; set; }
    }

    // Width is in points.
    public sealed class WTableCell : WTextBody {
        internal WTableCell() {
        }

        public float Width { get; set; }

        public CellFormat CellFormat { get; } = new CellFormat();
    }

    // A VerticalAlignment or HorizontalMerge of 0 means top aligned and not merged.
    public sealed class CellFormat {
        internal CellFormat() {
        }

        public VerticalAlignment VerticalAlignment { get; set; }

        public CellMerge HorizontalMerge { get; set; }
    }

    public sealed class RowFormat {
        public Paddings Paddings { get; } = new Paddings();

        public Borders Borders { get; } = new Borders();
    }

    // Top and bottom cell paddings in points.
    public sealed class Paddings {
        internal Paddings() {
        }

        public float Top { get; set; }

        public float Bottom { get; set; }
    }

    // Top, Bottom, Left and Right are the outer edges; Horizontal and Vertical the lines between
    // rows and between cells. LineWidth is in points and holds for every side.
    public sealed class Borders {
        private BorderStyle _borderType;

        internal Borders() {
        }

        public Border Top { get; } = new Border();
        public Border Bottom { get; } = new Border();
        public Border Left { get; } = new Border();
        public Border Right { get; } = new Border();
        public Border Horizontal { get; } = new Border();
        public Border Vertical { get; } = new Border();

        public float LineWidth { get; set; } = 0.5f;

        // Sets every side.
        public BorderStyle BorderType {
            get => _borderType;
            set {
                _borderType = value;
                Top.BorderType = value;
                Bottom.BorderType = value;
                Left.BorderType = value;
                Right.BorderType = value;
                Horizontal.BorderType = value;
                Vertical.BorderType = value;
            }
        }
    }

    public sealed class Border {
        internal Border() {
        }

        public BorderStyle BorderType { get; set; }
    }
}
