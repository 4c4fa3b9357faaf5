using System;
using System.Collections.Generic;
using System.Drawing;
using Braletor.GSP.Core;

namespace Braletor.GSP.WinForm.Grids
{
    /// <summary>An extra property (Code = Value) of a grid setting.</summary>
    public interface IGSPExtPropDef
    {
        string Code { get; set; }
        string Value { get; set; }
    }

    /// <summary>Why the current row moved.</summary>
    public enum TMoveReason { mrProgram, mrMouse, mrKey }

    /// <summary>Arguments of QueryEditHideEvents: the editor of cell (Col, Row) is closing with EditText; CanHide=false
    /// keeps it open, Handled=true means the handler wrote the value itself.</summary>
    public class GridQueryEditHideEventArgs : CellEventArgs
    {
        public IGSPRecord Record { get; set; }
        public string EditText { get; set; }
        public bool CanHide { get; set; } = true;
        public bool Handled { get; set; }
    }

    /// <summary>Arguments of DropDownListSelectedEvents: SelItem was picked for Field of Record.</summary>
    public class GridDropDownListSelectedEventArgs : EventArgs
    {
        public IGSPField Field { get; set; }
        public IGSPRecord Record { get; set; }
        public object SelItem { get; set; }
    }

    /// <summary>Arguments of MoveCurrentEvents: the current cell became NewCurrent (X = column, Y = row).</summary>
    public class GridMoveCurrentEventArgs : EventArgs
    {
        public Point NewCurrent { get; set; }
        public TMoveReason MoveReason { get; set; }
    }

    /// <summary>Arguments of GetEditMaskEvents: Value is the edit mask of cell (Col, Row).</summary>
    public class GridGetEditMaskArgs : EventArgs
    {
        public int Col { get; set; }
        public int Row { get; set; }
        public string Value { get; set; }
    }

    /// <summary>Arguments of QueryFillChangedEvents: cells of SrcRect are filled down/right into DstRect (Left/Right
    /// are columns, Top/Bottom rows, in grid coordinates).</summary>
    public class GridQueryFillChangedArgs : EventArgs
    {
        public Rectangle SrcRect { get; set; }
        public Rectangle DstRect { get; set; }
        public bool CanFill { get; set; } = true;
        public bool Handled { get; set; }
    }

    /// <summary>A cell of the grid and the field it edits.</summary>
    public class CellEventArgs : EventArgs
    {
        public int Col { get; set; }
        public int Row { get; set; }
        public IGSPField Field { get; set; }
    }

    /// <summary>One cell value read from an Excel row for Field.</summary>
    public class TGSPExcelField
    {
        public IGSPField Field { get; set; }
        public string FieldValue { get; set; }
    }

    /// <summary>The values of one Excel row.</summary>
    public class TGSPExcelRecord
    {
        public List<TGSPExcelField> list = new List<TGSPExcelField>();
    }

    /// <summary>Arguments of ExecuteInsertRecord: Record was made for ExcelRecord; Handled=true means the handler
    /// inserted (or refused) it.</summary>
    public class GSPExecuteInsertExcelRecordEventArgs : EventArgs
    {
        public IGSPRecord Record { get; set; }
        public TGSPExcelRecord ExcelRecord { get; set; }
        public bool Handled { get; set; }
    }

    /// <summary>Arguments of BeforeInsertRecord: CanInsert=false skips the Excel row.</summary>
    public class GSPBeforeInsertExcelRecordEventArgs : EventArgs
    {
        public TGSPExcelRecord ExcelRecord { get; set; }
        public bool CanInsert { get; set; } = true;
    }

    /// <summary>Arguments of BeforeImportRecords: the rows about to be imported.</summary>
    public class GSPExecuteBeforeImportExcelRecordsEventArgs : EventArgs
    {
        public List<TGSPExcelRecord> Records { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void GSPExecuteInsertExcelRecordEventHandler(object sender, GSPExecuteInsertExcelRecordEventArgs e);
    public delegate void GSPExecuteUpdateExcelFieldEventHandler(object sender, GSPExecuteUpdateExcelFieldEventArgs e);
    public delegate void GSPBeforeInsertExcelRecordEventHandler(object sender, GSPBeforeInsertExcelRecordEventArgs e);
    public delegate void GSPExecuteBeforeImportExcelRecordsEventHandler(object sender, GSPExecuteBeforeImportExcelRecordsEventArgs e);

    /// <summary>A data source shown by a record grid; Owner is the collection or frame that holds it.</summary>
    public class DataSourceItem : GSPComponent
    {
        public GSPDBDataSource DataSource { get; set; }
    }

    /// <summary>The data sources of a record grid.</summary>
    public class DataSourceCollection : List<DataSourceItem>
    {
        public event EventHandler Changed;

        public new void Add(DataSourceItem AItem)
        {
            base.Add(AItem);
            AItem.Owner = this;
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
