namespace Braletor.GSP.Core
{
    /// <summary>Data type of a parameter or value; the code spells each type many ways, equal values mean the same type.</summary>
    public enum GEPDataType
    {
        Integer = 1, INTEGER = 1, Int = 1, INT = 1, dtInteger = 1, eInteger = 1, ftInteger = 1, gdtInteger = 1, gepdtInt = 1,
        DotNet_Int = 1, DotNet_Int32 = 1, FLEDAT_INTEGER = 1, dbIDValue = 1, DbKey = 1,
        Numeric = 2, dtNumeric = 2,
        String = 3, Text = 3, TEXT = 3, VARCHAR = 3, dtString = 3, dtVarchar = 3, dtUnionCodeStr = 3, ftString = 3,
        ftWideString = 3, gdtString = 3, gedFieldString = 3, gedtString = 3, gepdtAString = 3, pdString = 3, SquareString = 3,
        DotNet_String = 3, XMLExpression = 3,
        DateTime = 4, Datetime = 4, DATETIME = 4, Date = 4, SmallDateTime = 4, dtDateTime = 4, kdtDateTime = 4, ftDate = 4,
        gdtDatetime = 4, FLEDAT_DATE = 4, TGEPSDate = 4,
        Boolean = 5, Logical = 5, LOGICAL = 5, dtBoolean = 5, gdtBoolean = 5, TGEPSBoolean = 5,
        IntegerList = 6, IntegerArray = 6, Array = 6, dbIDList = 6, dtListInteger = 6, ftIntegerList = 6, gedtIntegerList = 6,
        FLEDAT_INTEGERARRAY = 6, TGEPSIntegerArray = 6,
        StringList = 7,
        Binary = 8
    }

    /// <summary>Data type of a field; values match <see cref="GEPDataType"/>.</summary>
    public enum TGSPDataType
    {
        dtUnknown = 0,
        dtInteger = 1, dtInt = 1, Integer = 1, Int32 = 1, gdtInt = 1, IntegerField = 1,
        dtFloat = 2, dtDouble = 2, fdtFloat = 2,
        dtString = 3, String = 3, dtMemo = 3, gdtChar = 3,
        dtDateTime = 4, Date = 4,
        dtBoolean = 5, Boolean = 5, BLFld = 5,
        dtIntegerList = 6,
        dtStringList = 7,
        dtBinary = 8
    }

    /// <summary>Why the model is changing data: a user step (0) or a replay of the command log.</summary>
    public enum TGSPDoCommandMode
    {
        None = 0, dcmNone = 0, dcNone = 0, Normal = 0, dcmNormal = 0, DEFAULT_MODE = 0, dcmReal = 0, dcmLocal = 0,
        dcmNormalQuery = 0, EditMode = 0, cmNew = 0, dmNew = 0, Add = 0, dcmAdd = 0, Insert = 0,
        gdmAppend = 0, Iterate = 0, dmInterface = 0, gdcmSync = 0,
        dcmUndo = 1,
        dcmRedo = 2,
        cmSave = 3,
        dcReadOnly = 4,
        /// <summary>Data changed by a command run from code, not by the user.</summary>
        gsmCommand = 5
    }

    /// <summary>State of a model or table.</summary>
    public enum TGSPMode
    {
        Normal = 0, smTable = 0, View = 0, diReading = 0,
        Edit = 1, gsmEdit = 1, smEdit = 1, diDataInput = 1,
        Design = 2, Temp = 2, Virtual = 2,
        gsmSuspend = 3
    }

    /// <summary>Kind of a field: stored data, calculated (formula) or foreign key.</summary>
    public enum TGSPFieldKind
    {
        Normal = 0, DBField = 0, Base = 0, Define = 0, System = 0, fkRow = 0,
        CalcField = 1, fkCalculated = 1, tpArtificial = 1,
        ForeignKey = 2, FK = 2, fkInner = 2, Lookup = 2, Enum = 3
    }

    /// <summary>How a grid cell fits its content.</summary>
    public enum GSPCellSuitType
    {
        AutoAdaptWidth = 0, GSP_CELLSUIT_CAPTION_FIELD = 1
    }

    /// <summary>Result of comparing a field with a value.</summary>
    public enum TGSPCompareResult
    {
        crLess = -1, crEqual = 0, crGreater = 1
    }

    /// <summary>Kind of a table: loaded from the server, result of a local query, or client-only.</summary>
    public enum TGSPTableKind
    {
        dtkNormal = 0, dtkResult = 1, dtkTemp = 2
    }

    /// <summary>Where LocateEx starts searching.</summary>
    public enum ALocatePosition
    {
        First = 0
    }

    /// <summary>Which database of a model GetDatabases gives for a scope: asGlobalNear, the nearest one (the first).</summary>
    public enum AssignmentScope
    {
        asGlobalNear = 0
    }
}
