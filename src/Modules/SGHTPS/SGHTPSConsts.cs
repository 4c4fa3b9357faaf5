namespace Braletor.GEPS.Business.Modules.SGHTPS
{
    /// <summary>Fields of the construction contract review bill.</summary>
    public static class SGHTPSConsts
    {
        /// <summary>Construction project category (建设工程类别), a link to ZYConsts.Table_Name.</summary>
        public const string GCLBID = "GCLBID";
    }

    /// <summary>The construction project category dictionary.</summary>
    public static class ZYConsts
    {
        public const string Table_Name = "ZY_GCLB";
        public const string MC = "MC";
    }

    /// <summary>Names (MC) of construction project categories.</summary>
    public static class GCYT
    {
        public const string 房建 = "房建";
    }
}
