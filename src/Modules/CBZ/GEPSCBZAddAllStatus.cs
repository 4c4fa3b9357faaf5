/*
 * Records the outcome of account creation for each module and reports those outcomes together.
 * Success entries come from BuildSuccessStatus and failures from BuildStatusByException.
 * ShowMessage shows a dialog only when at least one entry failed, and that dialog then lists every
 * module, successes included.
 */
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.WinForm;
using System;
using System.Collections.Generic;

namespace Braletor.GEPS.Business.Modules.CBZ
{
    public class GEPSCBZAddAllStatus
    {
        public string ModuleName { get; set; }

        public string Message { get; set; }

        public Boolean Success { get; set; }

        /// <summary>
        /// 根据建账时抛出的异常，生成建账状态
        /// </summary>
        /// <param name="moduleName"></param>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static GEPSCBZAddAllStatus BuildStatusByException(string moduleName, Exception ex)
        {
            GEPSCBZAddAllStatus status = new GEPSCBZAddAllStatus() { ModuleName = moduleName };
            GEPSServerException serverEx = ex as GEPSServerException;

            // Only a GEPSServerException fills Message. Any other exception leaves Message null
            // and Success at its default false, so the module shows as failed with nothing after
            // the colon.
            if (serverEx != null)
            {
                status.Message = serverEx.Message;
                status.Success = false;
            }
            return status;
        }

        public static GEPSCBZAddAllStatus BuildSuccessStatus(string moduleName)
        {
            GEPSCBZAddAllStatus status = new GEPSCBZAddAllStatus() { ModuleName = moduleName, Success = true };
            return status;
        }

        public static void ShowMessage(List<GEPSCBZAddAllStatus> statuses)
        {
            String message = "";
            // Set by any failed entry. An empty list or a list of only successes shows no dialog.
            bool containError = false;
            foreach (var status in statuses)
            {
                if (status.Success)
                {
                    // Successes are added to the text too, so they appear in the dialog whenever
                    // another module failed.
                    message += status.ModuleName + ":建帐成功\r\n";
                }
                else
                {
                    message += status.ModuleName + ":" + status.Message + "\r\n";
                    containError = true;
                }
            }
            if (containError)
            {
                MsgBox.PromptDlg(message);
            }
        }
    }
}
