namespace Braletor.GEPS.Business.Modules.CLCZJSD
{
    /// <summary>Names of the rental-settlement bill table of turnover materials and its fields.</summary>
    public static class TBL_CL_CZJSD
    {
        public const string __Name = "CL_CZJSD";
        public const string F_ID = "ID";
        public const string F_JSRQ = "JSRQ";
        public const string F_ZLHTID = "ZLHTID";
    }

    /// <summary>Lease rows of the settlement.</summary>
    public static class TBL_CL_CZJSD_FCMX
    {
        public const string __Name = "CL_CZJSD_FCMX";
    }

    /// <summary>Iron fastener rows of the settlement.</summary>
    public static class TBL_CL_CZJSD_TZMX
    {
        public const string __Name = "CL_CZJSD_TZMX";
    }

    /// <summary>Damage rows of the settlement.</summary>
    public static class TBL_CL_CZJSD_BSMX
    {
        public const string __Name = "CL_CZJSD_BSMX";
    }

    /// <summary>Repair rows of the settlement.</summary>
    public static class TBL_CL_CZJSD_WXMX
    {
        public const string __Name = "CL_CZJSD_WXMX";
        public const string F_CZFCDMXID = "CZFCDMXID";
    }

    /// <summary>Repair item rows of the settlement.</summary>
    public static class TBL_CL_CZJSD_WXXMX
    {
        public const string __Name = "CL_CZJSD_WXXMX";
        public const string F_CZJSDWXMXID = "CZJSDWXMXID";
    }

    /// <summary>Materials new on site since the settlement.</summary>
    public static class TBL_CL_CZJSD_NewCL
    {
        public const string __Name = "CL_CZJSD_NewCL";
    }
}
