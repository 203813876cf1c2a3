/*
 * Builds every public, concrete GH_Component that has a parameterless constructor in the plug-in
 * assembly, with ForGen off and then on, and gathers every failure instead of stopping at the
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper;
using Grasshopper.Kernel;
using GrasshopperNorbeviaLink.Components;
using Xunit;

namespace GrasshopperNorbeviaLink.Tests
{
    [Collection("NorbeviaSettings")]
    public class ComponentPlacementTests
    {
        // Places every exported component as the canvas does (construct, then the document asks for
        // its attributes and icon); each dropdown list the component opens must exist in DB/GENDB and parse.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void EveryComponentGetsItsAttributesWhenPlaced(bool forGen)
        {
            var types = typeof(NorbeviaSettingOption).Assembly.GetTypes()
                .Where(t => t.IsPublic && !t.IsAbstract && typeof(GH_Component).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
                .ToList();
            // A floor of 200 makes the test fail if the reflection finds too few types, instead of
            // passing on an empty loop.
            Assert.True(types.Count > 200, "components found: " + types.Count);
            var option = NorbeviaSettingOption.INSTANCE;
            // ForGen is a process-wide setting, so it is put back in finally, even when a
            // component throws.
            var saved = option.ForGen;
            var failures = new List<string>();
            try
            {
                option.ForGen = forGen;
                var doc = new GH_Document();
                Instances.ActiveCanvas.Document = doc;
                foreach (var t in types)
                {
                    try
                    {
                        var component = (GH_Component)Activator.CreateInstance(t);
                        doc.AddObject(component, false);
                        if (component.Attributes == null) failures.Add(t.Name + ": no attributes");
                        if (component.Icon_24x24 == null) failures.Add(t.Name + ": no icon");
                    }
                    catch (Exception e)
                    {
                        // Activator wraps constructor exceptions in a TargetInvocationException,
                        // so the inner one is reported when there is one.
                        var inner = e.InnerException ?? e;
                        failures.Add(t.Name + ": " + inner.GetType().Name + ": " + inner.Message);
                    }
                }
            }
            finally
            {
                option.ForGen = saved;
            }
            // All failures go into one message, one per line.
            Assert.True(failures.Count == 0, string.Join(Environment.NewLine, failures));
        }
    }
}
