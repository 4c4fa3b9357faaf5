/*
 * Opens a version-manager frame over a record list as a registered editor. Execute builds the
 * editor, returns the result of Activate and always calls Clear afterwards. OnInit can replace the
 * list through the OnHandleFBJGRecords callback, but only if that callback is assigned first.
 */
using System.Data.Common;
using Braletor.GEPS.Business.Modules.FBJGZD;
using Braletor.TALRELIN.Common;
using Braletor.GSP.Core;
using Braletor.TALRELIN.ClientFramework.Editors;
 using Braletor.TALRELIN.ClientFramework.Core;
using Braletor.GSP.WinForm;

namespace Braletor.TALRELIN.Business.Modules.FBJGZD
{
	[TALRELINTypeRegister("TGEPSJGZDVersionManagerEditor", TALRELINType.FBJGZD)]
	public class GEPSJGZDVersionManagerEditor : TALRELINEditor
	{
		private IGSPRecordList FFBJGList;
		private TALRELINHandleFBJGRecordsProc FHandleFBJGRecordsProc;
	    public GEPSJGZDVersionManagerEditor()
	    {
	    }
		
		public TALRELINHandleFBJGRecordsProc  OnHandleFBJGRecords
		{
			get 
			{ 
				return FHandleFBJGRecordsProc; 
			}
			set 
			{ 
				FHandleFBJGRecordsProc = value;
			}
		}
		
		public GEPSJGZDVersionManagerEditor(IGEPSModule AModule, IGEPSEditorHost AEditorHost, IGSPRecordList AFBJGList):base()
		{
			FFBJGList = AFBJGList;
			this.Module = AModule;
			this.EditorHost = AEditorHost;
		}
		
		protected override GSPUserControl CreateFrame()
		{
			// The frame gets whatever list the field holds when the frame is created, so a
			// replacement made in OnInit reaches it only if OnInit runs first.
			GSPUserControl AFrame = new GEPSJGZD_VersionManagerFrame(null, this, FFBJGList);
			return AFrame;
		}
		
		public static bool Execute(IGEPSModule AModule,IGEPSEditorHost AEditorHost, IGSPRecordList AFBJGList)
		{
			GEPSJGZDVersionManagerEditor  AEditor = null;
			bool AResult;
			AEditor = new GEPSJGZDVersionManagerEditor(AModule, AEditorHost, AFBJGList);
			try
			{
				// If Activate throws, Clear still runs and the exception propagates, so nothing is
				// returned.
				AResult = AEditor.Activate();
			}
			finally
			{
				AEditor.Clear();
			}
			return AResult;
		}
		
		protected override void OnInit()
		{
			base.OnInit();
			
			// Execute never assigns the callback, so an editor run through it keeps the list
			// passed to the constructor.
			if (FHandleFBJGRecordsProc != null)
			{
				FFBJGList = FHandleFBJGRecordsProc();
			}
		}
	}
}
