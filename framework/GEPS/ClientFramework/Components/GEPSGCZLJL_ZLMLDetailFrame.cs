using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.ClientFramework.Components
{
    /// <summary>
    /// Document catalogue page of the project documents bill (工程资料记录): a grid of the bill's catalogue rows
    /// (JG_ZLDJ_MX unless the settings name another table); the current row is the current category (CurrentFLRecord).
    /// May be held by another detail frame (Owner); its data comes from the nearest module frame above it.
    /// </summary>
    public class GEPSGCZLJL_ZLMLDetailFrame : GEPSBillGridDetailFrame
    {
        private Control FOwner;

        public GEPSGCZLJL_ZLMLDetailFrame()
        {
            Name = "GEPSGCZLJL_ZLMLDetailFrame";
        }

        /// <summary>The control that holds this frame (a frame or a detail frame).</summary>
        public new Control Owner
        {
            get { return FOwner ?? ((GEPSDetailFrame)this).Owner; }
            set { FOwner = value; ((GEPSDetailFrame)this).Owner = value as GEPSFrame; }
        }

        /// <summary>Source of the catalogue rows.</summary>
        public GSPDBDataSource BillDetailDataSource
        {
            get { return dsBillDetail; }
        }

        /// <summary>The current catalogue row (null when there is none).</summary>
        public IGSPRecord CurrentFLRecord
        {
            get { return dsBillDetail.CurrentRecord; }
        }

        protected internal override void OnInit()
        {
            base.OnInit();
            if (string.IsNullOrEmpty(tblBillDetail.TableName))
                tblBillDetail.TableName = "JG_ZLDJ_MX";
        }
    }
}
