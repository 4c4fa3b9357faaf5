/*
 * Supplies the detail frame for a multi-select popup. The class named in the SelectDetailFrame
 * config node is created from the detail-frame template registry, and GEPSMultiSelectDetailFrame
 * is the fallback.
 */
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;

namespace Braletor.GEPS.Business.Editors
{
    [GEPSTypeRegister("TGEPSLBJXMultiSelectPopupFrame", GEPSType.EDITOR)]
    public class GEPSLBJXMultiSelectPopupFrame : GEPSLBJXSelectPopupFrame
    {
        protected override GEPSSelectDetailFrame CreateSelectDetailFrame()
        {
            GEPSSelectDetailFrame aResult = null;
            var aConfigXML = GetConfigNode("SelectDetailFrame", false);
            if (aConfigXML != null)
            {
                var aClassName = Braletor.Common.Xml.XMLUtils.GetNodeAttrValue(aConfigXML, "ClassName");
                // An absent node or an unregistered class name leaves aResult null, so the
                // fallback below applies. Only the first template registered under the name is
                // used.
                if (GEPSRegisterGroup.DetailFrameTemplateCenter.ContainsKey(aClassName))
                {
                    aResult = GEPSRegisterGroup.DetailFrameTemplateCenter[aClassName][0]
                        .CreateInstance<GEPSSelectDetailFrame>();
                }
            }

            if (aResult == null)
                aResult = new GEPSMultiSelectDetailFrame();

            // Owner is assigned on both paths before the frame is returned.
            aResult.Owner = this;
            return aResult;
        }
    }
}
