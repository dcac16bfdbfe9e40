// Stand-in for the enumerations of Syncfusion DocIO, a paid report library that is not served.
// Only the values the report code uses exist. Where the report code never names the "nothing set"
// case, the values start at 1 so that the default 0 means "not set".
namespace Syncfusion.DocIO {
    public enum FormatType {
        Doc,
        Automatic
    }
}

namespace Syncfusion.DocIO.DLS {
    public enum BorderStyle {
        None,
        Single
    }

    public enum HorizontalAlignment {
        Left,
        Center,
        Right
    }

    public enum VerticalAlignment {
        Middle = 1
    }

    public enum FieldType {
        FieldPage,
        FieldNumPages
    }

    public enum BreakType {
        PageBreak
    }

    public enum OutlineLevel {
        Level1 = 1
    }

    public enum TableRowHeightType {
        AtLeast
    }

    public enum CellMerge {
        Start = 1,
        Continue = 2
    }
}
