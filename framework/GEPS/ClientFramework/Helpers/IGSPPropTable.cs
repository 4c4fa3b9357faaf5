namespace Braletor.GEPS.ClientFramework.Helpers
{
    /// <summary>A table used as a set of properties: its fields are read and written on its one record (a table of a
    /// model such as "Option" or "CurState"); reading an empty table gives the field type's default, writing adds the record.</summary>
    public interface IGSPPropTable
    {
        bool GetAsBoolean(string AFieldName);
        int GetAsInteger(string AFieldName);
        void SetAsInteger(string AFieldName, int AValue);
    }
}
