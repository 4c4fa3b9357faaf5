using Braletor.GEPS.Business.Modules.SC.JHTJ;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Business.Modules.SC
{
    /// <summary>A production plan/statistics detail page, driven by its page set (GEPSSCJHTJDetailFrames): period
    /// strategy, default rows, unit works, roll-ups of reported and budget data.</summary>
    public interface IGEPSSCJHTJDetailFrame
    {
        GEPSSCTJZQStrategy TJZQStrategy { get; set; }
        void AddDefaultDetail(IGSPRecord AMasterRecord);
        void AddNewDWGC();
        void DeleteDWGC();
        bool CanDeleteCurrent();
        bool CanHZCurrentReport();
        bool CanHZCurrentYS();
        bool CanGenerateYSData();
        void GenerateReportedData(IGSPModel AReportedModel);
        void GenerateSelectedReportedData(IGSPModel ASelectedReportedModel);
        void GenerateYSData(IGSPModel AYSModel);
        void GenerateSelectedYSData(IGSPModel ASelectedYSModel);
    }
}
