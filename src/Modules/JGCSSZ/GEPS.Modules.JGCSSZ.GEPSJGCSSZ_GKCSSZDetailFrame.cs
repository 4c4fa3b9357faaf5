/*
 * Shows a grid of control-parameter options for the current organization, bound through dsOption
 * and vpiOption to the OrgOption table. After data loads, the source is activated and positioned
 * on the row whose OrgID matches the module context, and field triggers are attached that keep
 * several boolean option fields consistent with each other. A mouse click on a cell with a given
 * caption saves pending changes and then opens one of two popup modules, chosen by the cell's
 * coordinates. Triggers are attached in OnAfterLoadData and removed in OnDetachTriggers with the
 * same handler instances.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;

namespace Braletor.GEPS.Business.Modules.JGCSSZ
{
    [ToolboxItem(false)]
    [GEPSTypeRegister("TGEPSJGCSSZ_GKCSSZDetailFram", "管控参数设置细表", GEPSType.Detail)]
    public class GEPSJGCSSZ_GKCSSZDetailFrame : GEPSModuleRecordGridDetailFrame
    {
        /// <summary>
        /// Added to the mouse position in GetPosition before the grid hit test.
        /// </summary>
        private const int POSITION_OFFSET = 10;
        /// <summary>
        /// Same values DoSelectSKCL stores in GKLX for the two popup modules.
        /// </summary>
        private const int GKLX_BWJH = 1;
        private const int GKLX_ZJH = 2;
        private bool _isDeleteSKCL;
        private int GKLX;
        /// <summary>
        /// Handlers are kept in fields so OnDetachTriggers can pass the same delegate instances
        /// that DoAttachTriggers attached.
        /// </summary>
        private TGSPAfterUpdateFieldHandler _afterUpdateRKDLZDHDYDHandler; 
        private TGSPAfterUpdateFieldHandler _afterUpdateJCZCRKDLZCGJHHandler;
        private TGSPAfterUpdateFieldHandler _afterUpdateJGRKDLZJGJHDHandler;
        private TGSPAfterUpdateFieldHandler _afterUpdateDLCLLZDCDWCLHandler;
        private TGSPAfterUpdateFieldHandler _afterUpdateCGJHLZXYJHHandler;
        private TGSPAfterUpdateFieldHandler _afterUpdateLJCGLBNCLJXYJHLHandler;
        private IContainer components;
        private GEPSDataSource dsOption;
        private GEPSTable tblOption;
        private GSPViewProviderItem vpiOption;
        
        public GEPSJGCSSZ_GKCSSZDetailFrame()
        {
            this.InitializeComponent();
            this._afterUpdateRKDLZDHDYDHandler = new TGSPAfterUpdateFieldHandler(this.DoAfterUpdateRKDLZDHDYD);
            this._afterUpdateJCZCRKDLZCGJHHandler = new TGSPAfterUpdateFieldHandler(this.DoAfterUpdateRKDLZQT);
            // Three different fields share DoAfterUpdateRKDLZQT, since each of them must clear the
            // same field.
            this._afterUpdateJGRKDLZJGJHDHandler = new TGSPAfterUpdateFieldHandler(this.DoAfterUpdateRKDLZQT);
            this._afterUpdateDLCLLZDCDWCLHandler = new TGSPAfterUpdateFieldHandler(this.DoAfterUpdateRKDLZQT);
            this._afterUpdateCGJHLZXYJHHandler = new TGSPAfterUpdateFieldHandler(this.DoAfterUpdateCGJHLZXYJH);
            this._afterUpdateLJCGLBNCLJXYJHLHandler = new TGSPAfterUpdateFieldHandler(this.DoAfterUpdateLJCGLBNCLJXYJHL);
        }

        protected override void OnInit()
        {
            base.OnInit();
            // InitializeComponent leaves Database null, so the table gets its database here,
            // before OnAfterLoadData activates dsOption.
            this.tblOption.Database = this.BizDB;
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            this.dsOption.Active();
            // Makes the organization's row current; the triggers then edit fields through
            // AField.Record.
            this.dsOption.CurrentRecord = this.tblOption.Locate("OrgID", this.ModuleContext.OrgID);
            // Triggers are attached only after activation and positioning.
            this.DoAttachTriggers();
        }



        private void DoAttachTriggers()
        {
            TriggerInstaller.AttachAfterUpdateFieldTrigger(this.tblOption, "CLRKDBXLZCLDHDYD", _afterUpdateRKDLZDHDYDHandler, true, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(this.tblOption, "JCHZCDCLRKDBXLZCLCGJH", _afterUpdateJCZCRKDLZCGJHHandler, true, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(this.tblOption, "JGDCLRKDBXLZCLJGJH", _afterUpdateJGRKDLZJGJHDHandler, true, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(this.tblOption, "DRDCLRKDBXLZDCDWDCL", _afterUpdateDLCLLZDCDWCLHandler, true, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(this.tblOption, "CLCGJHBXLZCLXYJH", _afterUpdateCGJHLZXYJHHandler, true, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(this.tblOption, "CLLJCGJHLBNCLJXYJHL", _afterUpdateLJCGLBNCLJXYJHLHandler, true, true);
        }

        /// <summary>
        /// Removes all six field/handler pairs added in DoAttachTriggers before the base class
        /// detaches its own.
        /// </summary>
        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachAfterUpdateFieldTrigger(this.tblOption, "CLCGJHBXLZCLXYJH", _afterUpdateCGJHLZXYJHHandler, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(this.tblOption, "DRDCLRKDBXLZDCDWDCL", _afterUpdateDLCLLZDCDWCLHandler, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(this.tblOption, "JGDCLRKDBXLZCLJGJH", _afterUpdateJGRKDLZJGJHDHandler, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(this.tblOption, "JCHZCDCLRKDBXLZCLCGJH", _afterUpdateJCZCRKDLZCGJHHandler, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(this.tblOption, "CLRKDBXLZCLDHDYD", _afterUpdateRKDLZDHDYDHandler, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(this.tblOption, "CLLJCGJHLBNCLJXYJHL", _afterUpdateLJCGLBNCLJXYJHLHandler, true);
            base.OnDetachTriggers();
        }


        /// <summary>
        /// With DoAfterUpdateRKDLZQT this makes CLRKDBXLZCLDHDYD exclusive with the three fields it
        /// clears. For example, ticking JGDCLRKDBXLZCLJGJH clears CLRKDBXLZCLDHDYD. Both handlers
        /// act only on true, so any false value they write matches no branch.
        /// </summary>
        private void DoAfterUpdateRKDLZDHDYD(IGSPField AField, bool AIsExprUpdate)
        {
            if (AField.AsBoolean)
            {
                AField.Record.SetAsBoolean("JCHZCDCLRKDBXLZCLCGJH", false);
                AField.Record.SetAsBoolean("JGDCLRKDBXLZCLJGJH", false);
                AField.Record.SetAsBoolean("DRDCLRKDBXLZDCDWDCL", false);
            }
        }


        private void DoAfterUpdateRKDLZQT(IGSPField AField, bool AIsExprUpdate)
        {
            if (AField.AsBoolean)
            {
                AField.Record.SetAsBoolean("CLRKDBXLZCLDHDYD", false);
            }
        }


        /// <summary>
        /// Together with DoAfterUpdateLJCGLBNCLJXYJHL, CLLJCGJHLBNCLJXYJHL can only be true while
        /// CLCGJHBXLZCLXYJH is true. Clearing the latter clears the former, and setting the former
        /// sets the latter.
        /// </summary>
        private void DoAfterUpdateCGJHLZXYJH(IGSPField AField, bool AIsExprUpdate)
        {
            if (!AField.AsBoolean)
            {
                AField.Record.SetAsBoolean("CLLJCGJHLBNCLJXYJHL", false);
            }
        }


        private void DoAfterUpdateLJCGLBNCLJXYJHL(IGSPField AField, bool AIsExprUpdate)
        {
            if (AField.AsBoolean)
            {
                AField.Record.SetAsBoolean("CLCGJHBXLZCLXYJH", true);
            }
        }

        
        protected override void OnAfterSave(IGEPSArguments responseArguments)
        {
            base.OnAfterSave(responseArguments);
        }


        /// <summary>
        /// Loads OrgOption rows through a sub model filtered on the module's OrgID and returns its
        /// OrgOption table.
        /// </summary>
        private IGSPTable GetOrgOptionTable()
        {
            using (GEPSSubModel localModel = new GEPSSubModel())
            {
                localModel.PersistentValue = "Module.XMCSSZ.AfterSave";
                GEPSDBUtils.AddIntegerFilterParameter(localModel, "OrgID", this.ModuleContext.OrgID, true);
                localModel.Active();
                return localModel.TableByName("OrgOption", "");
            }
        }





        private void grgDetail_MoveCurrentEvents(object sender, GridMoveCurrentEventArgs e)
        {
            // Only mouse-driven moves open a popup, so moving across cells with the keyboard never
            // triggers one.
            if (e.MoveReason != Braletor.GSP.WinForm.Grids.TMoveReason.mrMouse)
            {
               return;
            }
            Point localPoint = this.GetPosition();
            if (!this.PointInGrid(localPoint))
            {
                return;
            }
            int localX = e.NewCurrent.X;
            int localY = e.NewCurrent.Y;
            string localCaption = this.grgDetail.GetCellValue(localX, localY);
            // Unsaved edits are saved first. The second test reads HasDataChanged again, so the
            // popup opens in the same click only if nothing is still pending after the save.
            if ((localCaption == "设置受控材料") && this.Module.HasDataChanged())
            {
                this.Module.Save(null);
            }
            if ((localCaption == "设置受控材料") && !this.Module.HasDataChanged())
            {
                this.DoSelectSKCL(localX, localY);
            }
        }


        private void DoSelectSKCL(int x, int y)
        {
            // Only cell (3,5) or (3,4) opens a module; a matching caption in any other cell does
            // nothing.
            if ((x == 3) && (y == 5))
            {
                GEPSModuleUtils.PopupModule("MODULE.GKCSSKCL_BWJH", "设置受控材料", this.Module.ModuleContext, false);
                GKLX = 1;
            }
            if ((x == 3) && (y == 4))
            {
                GEPSModuleUtils.PopupModule("MODULE.GKCSSKCL_ZJH", "设置受控材料", this.Module.ModuleContext, false);
                GKLX = 2;
            }
        }


        private Point GetPosition()
        {
            // Control.MousePosition is in screen coordinates, which PointInGrid converts.
            Point localPoint = new Point { X = Control.MousePosition.X, Y = Control.MousePosition.Y };
            localPoint.X += POSITION_OFFSET;
            localPoint.Y += POSITION_OFFSET;
            return localPoint;
        }

        /// <summary>
        /// Converts the point passed in to client coordinates of the grid's parent. The point is
        /// accepted only when X is in 1..Grid.Width and Y is in 1..Grid.Height. For example, with
        /// Width 300, X = 0 is rejected and X = 300 is accepted.
        /// </summary>
        private bool PointInGrid(Point point)
        {
            Point localPointer = new Point { X = point.X, Y = point.Y };
            localPointer.X -= POSITION_OFFSET;
            localPointer.Y -= POSITION_OFFSET;
            localPointer = this.Grid.Parent.PointToClient(point);
            if (((localPointer.X <= 0) || (localPointer.X > this.Grid.Width)) || ((localPointer.Y <= 0) || (localPointer.Y > this.Grid.Height)))
            {
                return false;
            }
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, not during
            // finalization.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires grgDetail's move event to the popup logic and chains dsOption to tblOption through
        /// vpiOption. The frame's DataSource is set to dsOption.
        /// </summary>
        private void InitializeComponent()
        {
            this.dsOption = new GEPSDataSource();
            this.vpiOption = new GSPViewProviderItem();
            this.tblOption = new GEPSTable();
            
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // grgDetail
            // 
            this.grgDetail.ConfigPath = "MODULE.XMCSSZ";
            this.grgDetail.FileType = Braletor.GEPS.Controls.GEPSRecordGridSettingFileType.ftExcel;
            this.grgDetail.PersistentValue = "GKCSSZ.RGF";
            this.grgDetail.MoveCurrentEvents += new GSPDBCustomGrid.GSPGridMoveCurrentHandler(grgDetail_MoveCurrentEvents);
            // 
            // dsOption
            // 
            this.dsOption.Name = "dsOption";
            this.dsOption.Owner = this;
            this.dsOption.ViewProviders.Insert(0, this.vpiOption);
            // 
            // vpiOption
            // 
            this.vpiOption.Filter = "";
            this.vpiOption.ForeignKeyFieldName = "";
            this.vpiOption.MasterPrimaryKeyFieldName = "";
            this.vpiOption.Name = "vpiOption";
            this.vpiOption.Owner = this.dsOption.ViewProviders;
            this.vpiOption.ParentKeyFieldName = "";
            this.vpiOption.PrimaryKeyFieldName = "";
            this.vpiOption.ViewProvider = this.tblOption;
            // 
            // tblOption
            // 
            this.tblOption.Database = null;
            this.tblOption.Name = "tblOption";
            this.tblOption.Owner = this;
            this.tblOption.TableName = "OrgOption";
            
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DataSource = this.dsOption;
            this.Name = "GEPSJGCSSZ_GKCSSZDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
