namespace Aldadex.Actor.Shape
{
    class MarkerPenWidthStyleListActor : AldadexNumberEditableActor
    {
        protected override TalretecParameterSetModule.TalretecParameterSet OnGetParameterSet(double value)
        {
            // The editor's double is narrowed to float, so precision beyond single is dropped.
            TalretecParameterSetModule.TalretecParameterSet outlineSet = new TalretecParameterSetModule.TalretecParameterSet(40963);
            outlineSet.SetFloat(40961, 10, System.Convert.ToSingle(value));
            return outlineSet;
        }
    }
}
