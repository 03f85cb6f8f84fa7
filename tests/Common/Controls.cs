using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace fblock.tests
{
    public static class FormControls
    {
        /// <summary>
        /// The control of that name anywhere below the parent.
        /// </summary>
        public static T Find<T>(Control parent, string name) where T : Control
        {
            Control[] found = parent.Controls.Find(name, true);
            Assert.Single(found);
            return (T)found[0];
        }
    }
}
