using Aldadex.Define;
using TalretecParameterSetModule;

namespace Aldadex.Actor.View
{
    class PreviewRatioActor : AldadexNumberEditableActor
    {
        protected override TalretecParameterSet OnGetParameterSet(double value)
        {
            TalretecParameterSet set = new TalretecParameterSet(SetId);
            // The ratio is truncated toward zero, so 99.9 becomes 99.
            set.SetUInt(16387, 9, (int)value);

            return set;
        }
    }
}
