// Stand-in for the engine's action-server module (HclActionserverModule): the ids of its actions.
namespace HclActionserverModule
{
    public static partial class HclActionserver
    {
        public const int IDA_USERCATALOG_APPLY = 47001;
    }
}
