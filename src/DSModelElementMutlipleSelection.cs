/*
 * Defines a deprecated Dynamo node for picking several Revit model elements of any kind. Through
 * ElementAltSelection<Element>, its selection helper clears the current Revit selection, logs the
 * prompt and collects the picks. The type filter tests 'is Element', so every pickable element
 * passes.
 */
namespace GenerativeDesign
{
    using Autodesk.Revit.DB;
    using CoreNodeModels;
    using global::Dynamo.Controls;
    using global::Dynamo.Graph.Nodes;
    using global::Dynamo.Nodes;
    using global::Dynamo.Wpf;
    using GenerativeDesign.Dynamo.Nodes.Revit;
    using GenerativeDesign.Dynamo.Nodes.Revit.Properties;
    using Newtonsoft.Json;
    using System.Collections.Generic;
    using Properties = GenerativeDesign.Dynamo.Nodes.Revit.Properties;

    /// <summary>
    /// Selection node allowing for the selection of multiple model elements.
    /// </summary>
    [IsDesignScriptCompatible]
    [NodeName("Select Multiple Model Elements")]
    [NodeCategory("GenerativeDesign.Selection")]
    [NodeDescription("Node_Selection_Element_Multiple_Description", typeof(Resources))]
    [AlsoKnownAs("GenerativeDesign.DSModelElementMutlipleSelection")]
    [NodeDeprecated]
    public class DSModelElementMutlipleSelection : ElementAltSelection<Element>
    {
        /// <summary>
        /// Node constructor.
        /// </summary>
        public DSModelElementMutlipleSelection()
           : base(SelectionType.Many, SelectionObjectType.Element, message, Constants.SelectionPrefix)
        {
            // Marks newly placed nodes with the model-elements obsolete warning.
            Warning(Properties.Resources.Node_Pick_Model_Elements_Obsolete, true);
        }

        /// <summary>
        /// Used when a saved graph is loaded, and adds the warning again so restored nodes also
        /// show it.
        /// </summary>
        [JsonConstructor]
        public DSModelElementMutlipleSelection(IEnumerable<string> selectionIdentifier, IEnumerable<PortModel> inPorts, IEnumerable<PortModel> outPorts)
          : base(SelectionType.Many, SelectionObjectType.Element, message, Constants.SelectionPrefix, selectionIdentifier, inPorts, outPorts)
        {
            Warning(Properties.Resources.Node_Pick_Model_Elements_Obsolete, true);
        }

        /// <summary>
        /// Uses a separate _Message resource, not the description resource named in the
        /// NodeDescription attribute.
        /// </summary>
        private static string message = Properties.Resources.Node_Selection_Element_Multiple_Message;
    }
}
