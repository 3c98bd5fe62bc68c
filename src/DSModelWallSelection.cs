namespace GenerativeDesign
{
    using Autodesk.Revit.DB;
    using CoreNodeModels;
    using CoreNodeModelsWpf.Nodes;
    using global::Dynamo.Applications.Models;
    using global::Dynamo.Controls;
    using global::Dynamo.Graph.Nodes;
    using global::Dynamo.Nodes;
    using global::Dynamo.Wpf;
    using GenerativeDesign.Dynamo.Nodes.Revit;
    using Newtonsoft.Json;
    using System.Collections.Generic;
    using Properties = GenerativeDesign.Dynamo.Nodes.Revit.Properties;

    /// <summary>
    /// Select the Revit Wall Element
    /// </summary>
    [IsDesignScriptCompatible]
    [NodeName("Select Wall Element")]
    [NodeCategory("GenerativeDesign.Selection")]
    [NodeDescription("Node_Selection_Wall_Description", typeof(Properties.Resources))]
    [AlsoKnownAs("GenerativeDesign.DSModelWallSelection")]
    [NodeDeprecated]
    public class DSModelWallSelection : ElementSelection<Wall>
    {
        /// <summary>
        /// Node constructor.
        /// </summary>
        public DSModelWallSelection()
          : base(SelectionType.One, SelectionObjectType.Element, message, Constants.SelectionPrefix)
        {
            // Warns at placement that this single-wall node is superseded.
            Warning(Properties.Resources.Node_Selection_Element_Obsolete, true);
        }

        /// <summary>
        /// Used when a saved graph is loaded; the selection type and message must match the
        /// parameterless constructor or reloaded nodes would differ from new ones.
        /// </summary>
        [JsonConstructor]
        public DSModelWallSelection(IEnumerable<string> selectionIdentifier, IEnumerable<PortModel> inPorts, IEnumerable<PortModel> outPorts)
          : base(SelectionType.One, SelectionObjectType.Element, message, Constants.SelectionPrefix, selectionIdentifier, inPorts, outPorts)
        {
            // Reloaded nodes repeat the obsolete warning so old graphs still point to the
            // replacement.
            Warning(Properties.Resources.Node_Selection_Element_Obsolete, true);
        }

        /// <summary>
        /// Read once per type, so the prompt follows the culture active at first use.
        /// </summary>
        private static string message = Properties.Resources.Node_Selection_Wall_Description;
    }

    /// <summary>
    /// View customization class for wall selection nodes.
    /// </summary>
    public class DSWallSelectionNodeViewCustomization : SelectionBaseNodeViewCustomization<Wall, Element>, INodeViewCustomization<ElementSelection<Wall>>
    {
        /// <summary>
        /// At run-time, this method is called during the node
        /// creation. Here you can do any custom actions on the
        /// view of the node.
        /// </summary>
        /// <param name="model">The NodeModel representing the node's core logic.</param>
        /// <param name="nodeView">The NodeView representing the node in the graph.</param>
        public void CustomizeView(ElementSelection<Wall> model, NodeView nodeView)
        {
            base.CustomizeView(model, nodeView);
            // Null when the host model is not a RevitDynamoModel.
            model.RevitDynamoModel = nodeView.ViewModel.DynamoViewModel.Model as RevitDynamoModel;
        }
    }
}
