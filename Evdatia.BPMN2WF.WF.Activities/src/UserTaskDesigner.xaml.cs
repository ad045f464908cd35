/*
 * WPF activity designer that the Designer attribute on UserTask attaches to that activity; its
 * constructor builds the XAML-declared layout.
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
    public partial class UserTaskDesigner : ActivityDesigner     
    {
        public UserTaskDesigner()
        {
            // Builds the elements from the paired XAML markup.
            InitializeComponent();
        }
    }
}
