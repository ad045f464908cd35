/*
 * WPF activity designer that the Designer attribute on TerminateEndEvent attaches to that
 * activity; the constructor builds its visual layout from the paired XAML markup.
 */
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Services;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Reflection.Emit;
using System.Resources;

namespace Evdatia.BPMN2WF.WF.Activities
{
    [System.ComponentModel.DesignerCategory("Code")]
    public partial class TerminateEndEventDesigner : ActivityDesigner     
    {
        public TerminateEndEventDesigner()
        {
            // Creates the XAML-declared elements; the designer has no content without this call.
            InitializeComponent();
        }
    }
}
