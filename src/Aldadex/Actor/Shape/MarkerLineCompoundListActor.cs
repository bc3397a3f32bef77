namespace Aldadex.Actor.Shape
{
    class MarkerLineCompoundListActor : AldadexSelectEditableActor
    {
        /// <summary>
        /// Item index passes straight through as the compound value; -1 means nothing is selected.
        /// </summary>
        protected override TalretecParameterSetModule.TalretecParameterSet OnGetParameterSet(int groupIndex, int itemIndex)
        {
            // 인덱스 -1은 처리 안함.
            if (itemIndex == -1)
                return null;

            TalretecParameterSetModule.TalretecParameterSet outlineSet = new TalretecParameterSetModule.TalretecParameterSet(40963);
            outlineSet.SetUInt(40962, 6, itemIndex);

            return outlineSet;
        }
    }
}
