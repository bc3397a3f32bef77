/*
 * Supplies the parameter-set converter for a dialog. The converter is created with 0 and 1069 and
 * holds four entries, each converting in one direction only, from dialog parameter to UI
 * parameter.
 */
using Hnc.Office.Dlg;
using static Hcl.Define.HclDef;
using Hcl.Define;

namespace Hcl.Actor.Edit
{
    /// <summary>
    /// 시트 선택 대화상자 Actor
    /// </summary>
    class SelectSheetDlgActor : HclDlgActor
    {
        protected override IParameterSetConverter OnCreateParameterSetConverter()
        {
            // Entries are added with first arguments 0 to 3. Entries 1 and 3 pass the same values
            // apart from that first argument.
            ParameterSetConverter converter = new ParameterSetConverter(0, 1069);

            converter.Add(0, 1, 16385, 1, false, Hnc.Office.Dlg.ParameterSetConverter.ConvertDir.DIALOG_PARAM_TO_UI_PARAM);
            converter.Add(1, 1, 16386, 1, false, Hnc.Office.Dlg.ParameterSetConverter.ConvertDir.DIALOG_PARAM_TO_UI_PARAM);
            converter.Add(2, 32769, 16387, 32769, false, Hnc.Office.Dlg.ParameterSetConverter.ConvertDir.DIALOG_PARAM_TO_UI_PARAM);
            converter.Add(3, 1, 16386, 1, false, Hnc.Office.Dlg.ParameterSetConverter.ConvertDir.DIALOG_PARAM_TO_UI_PARAM);
            
           
            return converter;
        }
    }
}
