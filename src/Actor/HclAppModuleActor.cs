/*
 * Adds nothing to HclParamActor; several actors in this code use it as their base.
 */
using HclAppModule;

namespace Hcl.Actor
{
    public class HclAppModuleActor : HclParamActor
    {
    }
}
