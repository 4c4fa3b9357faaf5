using System;
using Braletor.GSP.Core;

namespace Braletor.GSP.WinForm.Actions.Operators
{
    /// <summary>Arguments of the events before a data source operation (insert, delete) on Record; throw to refuse.</summary>
    public class TGSPDataSourceBeforeOperateEventArgs : EventArgs
    {
        public TGSPDataSourceBeforeOperateEventArgs(IGSPRecord ARecord)
        {
            Record = ARecord;
        }

        public IGSPRecord Record { get; private set; }
    }

    /// <summary>Arguments of the events after a data source operation on Record.</summary>
    public class TGSPDataSourceAfterOperateEventArgs : EventArgs
    {
        public TGSPDataSourceAfterOperateEventArgs(IGSPRecord ARecord)
        {
            Record = ARecord;
        }

        public IGSPRecord Record { get; private set; }
    }

    public delegate void TGSPDataSourceBeforeInsertEventHandler(object sender, TGSPDataSourceBeforeOperateEventArgs e);
    public delegate void TGSPDataSourceAfterInsertEventHandler(object sender, TGSPDataSourceAfterOperateEventArgs e);
    public delegate void TGSPDataSourceBeforeDeleteEventHandler(object sender, TGSPDataSourceBeforeOperateEventArgs e);
    public delegate void TGSPDataSourceAfterDeleteEventHandler(object sender, TGSPDataSourceAfterOperateEventArgs e);
}
