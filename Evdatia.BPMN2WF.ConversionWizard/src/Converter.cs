/*
 * Pairs a transformation's display name with the full type name used to create it.
 */
namespace Evdatia.BPMN2WF.ConversionWizard
{
  public class Converter
  {    
    public string Name { get; set; }
    public string FullName { get; set; }
  }
}
