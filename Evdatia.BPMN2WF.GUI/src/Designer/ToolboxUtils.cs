/*
 * Builds the workflow designer's toolbox: it registers the standard activity designers, gives the
 * built-in statement activities toolbox icons taken from an external assembly's resources, then
 * fills a ToolboxControl with named categories of activity types.
 * LoadToolboxIconsForBuiltInActivities opens one resource reader, and for each type in the
 * System.Activities.Statements namespace CreateToolboxBitmapAttributeForActivity asks
 * ExtractBitmapResource for a bitmap named after the type, wrapping any image found in a
 * ToolboxBitmapAttribute. All attributes gather in a single AttributeTableBuilder that is
 * published to the MetadataStore once the scan ends. Every call of CreateToolboxControl repeats
 * the registration and the icon scan and returns a new control.
 */
using System;
using System.Activities.Core.Presentation;
using System.Activities.Presentation.Toolbox;
using Evdatia.BPMN2WF.WF.Activities;
using System.Resources;
using System.Drawing;
using System.Reflection;
using System.Activities;
using System.Activities.Presentation.Metadata;
using System.Linq;
using System.Activities.Statements;

namespace Evdatia.BPMN2WF.GUI.Designer
{
    public class ToolboxUtils
    {
        public static ToolboxControl CreateToolboxControl()
        {
            // Registration and icon attachment run before any toolbox item is created, and they
            // run again on each call.
            new DesignerMetadata().Register();
            LoadToolboxIconsForBuiltInActivities();

            //Toolbox
            var toolboxControl = new ToolboxControl();
            // My Activities holds the project's UserTask and TerminateEndEvent, which the icon
            // scan does not cover because it only reads the System.Activities.Statements
            // namespace.
            var toolboxCategory = new ToolboxCategory("My Activities");
            toolboxCategory.Add(new ToolboxItemWrapper(typeof(UserTask)));
            toolboxCategory.Add(new ToolboxItemWrapper(typeof(TerminateEndEvent)));

            var toolBoxCategoryFlowchart = new ToolboxCategory("Flowchart");
            toolBoxCategoryFlowchart.Add(new ToolboxItemWrapper(typeof(Flowchart)));
            // Generic activities are added as open generic types such as FlowSwitch<>, with no
            // type argument chosen here.
            toolBoxCategoryFlowchart.Add(new ToolboxItemWrapper(typeof(FlowSwitch<>)));
            toolBoxCategoryFlowchart.Add(new ToolboxItemWrapper(typeof(FlowDecision)));

            var toolBoxCategoryCollection = new ToolboxCategory("Collection");
            toolBoxCategoryCollection.Add(new ToolboxItemWrapper(typeof(AddToCollection<>)));
            toolBoxCategoryCollection.Add(new ToolboxItemWrapper(typeof(ClearCollection<>)));
            toolBoxCategoryCollection.Add(new ToolboxItemWrapper(typeof(ExistsInCollection<>)));
            toolBoxCategoryCollection.Add(new ToolboxItemWrapper(typeof(RemoveFromCollection<>)));

            var toolBoxCategoryPrimitives = new ToolboxCategory("Primitives");
            toolBoxCategoryPrimitives.Add(new ToolboxItemWrapper(typeof(Assign)));
            toolBoxCategoryPrimitives.Add(new ToolboxItemWrapper(typeof(Assign<>)));
            toolBoxCategoryPrimitives.Add(new ToolboxItemWrapper(typeof(Delay)));
            toolBoxCategoryPrimitives.Add(new ToolboxItemWrapper(typeof(InvokeMethod)));
            toolBoxCategoryPrimitives.Add(new ToolboxItemWrapper(typeof(WriteLine)));

            var toolBoxCategoryControlFlow = new ToolboxCategory("ControlFlow");
            toolBoxCategoryControlFlow.Add(new ToolboxItemWrapper(typeof(DoWhile)));
            toolBoxCategoryControlFlow.Add(new ToolboxItemWrapper(typeof(ForEach<>)));
            toolBoxCategoryControlFlow.Add(new ToolboxItemWrapper(typeof(If)));
            toolBoxCategoryControlFlow.Add(new ToolboxItemWrapper(typeof(Parallel)));
            toolBoxCategoryControlFlow.Add(new ToolboxItemWrapper(typeof(ParallelForEach<>)));
            toolBoxCategoryControlFlow.Add(new ToolboxItemWrapper(typeof(Pick)));
            toolBoxCategoryControlFlow.Add(new ToolboxItemWrapper(typeof(PickBranch)));
            toolBoxCategoryControlFlow.Add(new ToolboxItemWrapper(typeof(Sequence)));
            toolBoxCategoryControlFlow.Add(new ToolboxItemWrapper(typeof(Switch<>)));
            toolBoxCategoryControlFlow.Add(new ToolboxItemWrapper(typeof(While)));

            var toolBoxCategoryRuntime = new ToolboxCategory("Runtime");
            toolBoxCategoryRuntime.Add(new ToolboxItemWrapper(typeof(Persist)));
            toolBoxCategoryRuntime.Add(new ToolboxItemWrapper(typeof(TerminateWorkflow)));

            var toolBoxCategoryTransaction = new ToolboxCategory("Transaction");
            toolBoxCategoryTransaction.Add(new ToolboxItemWrapper(typeof(CancellationScope)));
            toolBoxCategoryTransaction.Add(new ToolboxItemWrapper(typeof(CompensableActivity)));
            toolBoxCategoryTransaction.Add(new ToolboxItemWrapper(typeof(Compensate)));
            toolBoxCategoryTransaction.Add(new ToolboxItemWrapper(typeof(Confirm)));
            toolBoxCategoryTransaction.Add(new ToolboxItemWrapper(typeof(TransactionScope)));

            var toolBoxCategoryErrorHandling = new ToolboxCategory("Error Handling");
            toolBoxCategoryErrorHandling.Add(new ToolboxItemWrapper(typeof(Rethrow)));
            toolBoxCategoryErrorHandling.Add(new ToolboxItemWrapper(typeof(Throw)));
            toolBoxCategoryErrorHandling.Add(new ToolboxItemWrapper(typeof(TryCatch)));

            var toolBoxCategoryMessaging = new ToolboxCategory("Messaging");
            // These types live in System.ServiceModel.Activities, outside the namespace the icon
            // scan reads, so they get no icon from it.
            toolBoxCategoryMessaging.Add(new ToolboxItemWrapper(typeof(System.ServiceModel.Activities.Receive)));
            toolBoxCategoryMessaging.Add(new ToolboxItemWrapper(typeof(System.ServiceModel.Activities.Send)));
            toolBoxCategoryMessaging.Add(new ToolboxItemWrapper(typeof(System.ServiceModel.Activities.TransactedReceiveScope)));

            // Categories are added in this order rather than the order they were built in: My
            // Activities first, Messaging last.
            toolboxControl.Categories.Add(toolboxCategory);
            toolboxControl.Categories.Add(toolBoxCategoryPrimitives);
            toolboxControl.Categories.Add(toolBoxCategoryControlFlow);
            toolboxControl.Categories.Add(toolBoxCategoryErrorHandling);
            toolboxControl.Categories.Add(toolBoxCategoryFlowchart);
            toolboxControl.Categories.Add(toolBoxCategoryRuntime);
            toolboxControl.Categories.Add(toolBoxCategoryTransaction);
            toolboxControl.Categories.Add(toolBoxCategoryCollection);
            toolboxControl.Categories.Add(toolBoxCategoryMessaging);
            return toolboxControl;
        }

        private static void LoadToolboxIconsForBuiltInActivities()
        {
            // The assembly path is built by appending a Library subfolder path to the
            // application's base directory.
            var vsActivitiesContainerAssembly = Assembly.LoadFile(AppDomain.CurrentDomain.BaseDirectory + @"Library\Microsoft.VisualStudio.Activities.dll");
            var attrTableBuilder = new AttributeTableBuilder();
            // One reader serves every lookup in the loop and is disposed when the loop ends,
            // before the table is published.
            using (var vsActivitiesResourceReader = new ResourceReader(vsActivitiesContainerAssembly.GetManifestResourceStream("Microsoft.VisualStudio.Activities.Resources.resources")))
            {
                // Only types whose namespace equals System.Activities.Statements exactly, taken
                // from the assembly that defines Activity, are scanned; nested namespaces do not
                // match.
                foreach (var activityType in typeof(Activity).Assembly.GetTypes().Where(t => t.Namespace == "System.Activities.Statements"))
                {
                    CreateToolboxBitmapAttributeForActivity(attrTableBuilder, vsActivitiesResourceReader, activityType);
                }
            }
            // All collected attributes are published as one table; types with no matching bitmap
            // have no entry in it.
            MetadataStore.AddAttributeTable(attrTableBuilder.CreateTable());
        }

        private static void CreateToolboxBitmapAttributeForActivity(AttributeTableBuilder builder, ResourceReader resourceReader, Type builtInActivityType)
        {
            // Generic type names carry an arity suffix, so ForEach`1 is looked up as ForEach;
            // non-generic names such as Sequence are used as they stand.
            var toolboxBitmap = ExtractBitmapResource(resourceReader, builtInActivityType.IsGenericType ? builtInActivityType.Name.Split('`')[0] : builtInActivityType.Name);
            if (toolboxBitmap != null)
            {
                var tbaType = typeof(ToolboxBitmapAttribute);
                var imgType = typeof(Image);
                // The constructor used takes two Image parameters and is non-public, so it is
                // located by reflection, and the same bitmap is passed for both.
                var ctor = tbaType.GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { imgType, imgType }, null);
                var attr = ctor.Invoke(new object[] { toolboxBitmap, toolboxBitmap }) as ToolboxBitmapAttribute;
                // The attribute is attached through the table builder, so the built-in type itself
                // is left unchanged.
                builder.AddCustomAttributes(builtInActivityType, attr);
            }
        }

        private static Bitmap ExtractBitmapResource(ResourceReader resourceReader, string bitmapName)
        {
            // Each call gets a fresh enumerator and scans from the first resource, so the total
            // work grows with resources times activity types.
            var resEnum = resourceReader.GetEnumerator();
            Bitmap bmp = null;
            while (resEnum.MoveNext())
            {
                // Keys are compared with object.Equals, an exact, case-sensitive string match.
                if (object.Equals(resEnum.Key, bitmapName))
                {
                    // A match whose value is not a Bitmap leaves bmp null, and the break below
                    // ends the search anyway, so later resources with the same name are never
                    // tried.
                    bmp = resEnum.Value as Bitmap;
                    // The top-right pixel's colour is taken as the background and every pixel of
                    // that colour becomes transparent; on a 16-pixel-wide icon the pixel at (15,
                    // 0) is read.
                    if (bmp != null)
                    {
                        //transparent pixel
                        var transpPixel = bmp.GetPixel(bmp.Width - 1, 0);
                        //make transparent
                        bmp.MakeTransparent(transpPixel);
                    }
                    break;
                }
            }
            // Null when no key matched or the matched value was not a Bitmap; the caller then adds
            // no attribute.
            return bmp;
        }

    }
}
