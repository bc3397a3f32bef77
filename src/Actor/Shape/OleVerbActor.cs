/*
 * Runs an OLE client verb on the active frame. The abstract base implements IActor.Run by asking
 * the concrete class for a verb index through GetVerbIndex and handing it to the current frame's
 * DoVerbOleClient, whose result becomes the actor's result. Sixteen subclasses, suffixed 00 to 0F,
 * each return one fixed ObjectVerbs value, and none of the classes holds any state between runs.
 */
using Hcl.Controls.Render;
using Hnc.Controls;

namespace Hcl.Actor.Shape
{
    /// <summary>
    /// Base for the verb commands; each subclass supplies only which verb index to run.
    /// </summary>
    abstract class OleVerbActor : Hnc.Controls.IActor
    {

        #region IActor 멤버

        /// <summary>
        /// Each subclass returns a fixed value here, and it goes unchanged to DoVerbOleClient, so
        /// adding a verb needs only another subclass that returns a different ObjectVerbs member.
        /// </summary>
        protected abstract int GetVerbIndex();

        /// <summary>
        /// Runs the verb on the current frame with no null check, so a frame must be open.
        /// </summary>
        public bool Run(RunEventArgs args)
        {
            // GetVerbIndex is called afresh on every run rather than cached, and whatever
            // DoVerbOleClient returns is reported back as the actor's success.
            return Hcl.HclApp.Instance.Current.DoVerbOleClient(GetVerbIndex());
        }

        #endregion
        #region IDisposable 멤버

        /// <summary>
        /// Holds no resources, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }

    /// <summary>
    /// Each subclass below maps one-to-one to the ObjectVerbs constant of the same suffix.
    /// </summary>
    class OleVerb00Actor : OleVerbActor
    {
        protected override int GetVerbIndex()
        {
            return HclOleRender.ObjectVerbs.verb00;
        }
    }

    /// <summary>
    /// Like every subclass here, this overrides only GetVerbIndex and inherits Run and Dispose
    /// unchanged from the base.
    /// </summary>
    class OleVerb01Actor : OleVerbActor
    {

        protected override int GetVerbIndex()
        {
            return HclOleRender.ObjectVerbs.verb01;
        }
    }

    class OleVerb02Actor : OleVerbActor
    {

        protected override int GetVerbIndex()
        {
            return HclOleRender.ObjectVerbs.verb02;
        }
    }

    class OleVerb03Actor : OleVerbActor
    {
        protected override int GetVerbIndex()
        {
            return HclOleRender.ObjectVerbs.verb03;
        }
    }

    class OleVerb04Actor : OleVerbActor
    {
        protected override int GetVerbIndex()
        {
            return HclOleRender.ObjectVerbs.verb04;
        }
    }

    class OleVerb05Actor : OleVerbActor
    {
        protected override int GetVerbIndex()
        {
            return HclOleRender.ObjectVerbs.verb05;
        }
    }

    class OleVerb06Actor : OleVerbActor
    {
        protected override int GetVerbIndex()
        {
            return HclOleRender.ObjectVerbs.verb06;
        }
    }

    class OleVerb07Actor : OleVerbActor
    {
        protected override int GetVerbIndex()
        {
            return HclOleRender.ObjectVerbs.verb07;
        }
    }

    class OleVerb08Actor : OleVerbActor
    {
        protected override int GetVerbIndex()
        {
            return HclOleRender.ObjectVerbs.verb08;
        }
    }

    class OleVerb09Actor : OleVerbActor
    {
        protected override int GetVerbIndex()
        {
            return HclOleRender.ObjectVerbs.verb09;
        }
    }

    /// <summary>
    /// Past verb09 the suffixes continue as hexadecimal digits, so 0A follows 09 rather than 10.
    /// </summary>
    class OleVerb0AActor : OleVerbActor
    {
        protected override int GetVerbIndex()
        {
            return HclOleRender.ObjectVerbs.verb0A;
        }
    }

    class OleVerb0BActor : OleVerbActor
    {
        protected override int GetVerbIndex()
        {
            return HclOleRender.ObjectVerbs.verb0B;
        }
    }

    class OleVerb0CActor : OleVerbActor
    {
        protected override int GetVerbIndex()
        {
            return HclOleRender.ObjectVerbs.verb0C;
        }
    }

    class OleVerb0DActor : OleVerbActor
    {
        protected override int GetVerbIndex()
        {
            return HclOleRender.ObjectVerbs.verb0D;
        }
    }

    class OleVerb0EActor : OleVerbActor
    {
        protected override int GetVerbIndex()
        {
            return HclOleRender.ObjectVerbs.verb0E;
        }
    }

    class OleVerb0FActor : OleVerbActor
    {
        protected override int GetVerbIndex()
        {
            // verb0F closes the sixteen-class series that starts at verb00.
            return HclOleRender.ObjectVerbs.verb0F;
        }
    }
}
