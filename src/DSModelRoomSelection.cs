namespace GenerativeDesign
{
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Architecture;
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
    /// Select the Revit Room Element
    /// </summary>
    [IsDesignScriptCompatible]
    [NodeName("Select Room Element")]
    [NodeCategory("GenerativeDesign.Selection")]
    [NodeDescription("Node_Selection_Room_Description", typeof(Properties.Resources))]
    [AlsoKnownAs("GenerativeDesign.DSModelRoomSelection")]
    [NodeDeprecated]
    public class DSModelRoomSelection : ElementSelection<Room>
    {
        /// <summary>
        /// Node constructor.
        /// </summary>
        public DSModelRoomSelection()
          : base(SelectionType.One, SelectionObjectType.Element, message, Constants.SelectionPrefix)
        {
            // The warning is raised on a freshly placed node so the designer sees at once that
            // newer selection nodes replace this one.
            Warning(Properties.Resources.Node_Selection_Element_Obsolete, true);
        }

        /// <summary>
        /// Deserialization entry point for saved graphs; it must keep SelectionType.One and the
        /// same message so reloaded nodes behave as when they were saved.
        /// </summary>
        [JsonConstructor]
        public DSModelRoomSelection(IEnumerable<string> selectionIdentifier, IEnumerable<PortModel> inPorts, IEnumerable<PortModel> outPorts)
          : base(SelectionType.One, SelectionObjectType.Element, message, Constants.SelectionPrefix, selectionIdentifier, inPorts, outPorts)
        {
            // Loaded nodes get the same obsolete warning as new ones, so old graphs keep flagging
            // the replacement.
            Warning(Properties.Resources.Node_Selection_Element_Obsolete, true);
        }

        /// <summary>
        /// Shared prompt text for every instance; it is read once when the type is first used, so a
        /// culture change afterwards is not picked up.
        /// </summary>
        private static string message = Properties.Resources.Node_Selection_Room_Description;
    }

    /// <summary>
    /// View customization class for room selection nodes.
    /// </summary>
    public class DSRoomSelectionNodeViewCustomization : SelectionBaseNodeViewCustomization<Room, Element>, INodeViewCustomization<ElementSelection<Room>>
    {
        /// <summary>
        /// At run-time, this method is called during the node
        /// creation. Here you can do any custom actions on the
        /// view of the node.
        /// </summary>
        /// <param name="model">The NodeModel representing the node's core logic.</param>
        /// <param name="nodeView">The NodeView representing the node in the graph.</param>
        public void CustomizeView(ElementSelection<Room> model, NodeView nodeView)
        {
            // The base customization runs first so the standard selection view exists before the
            // Revit model is attached.
            base.CustomizeView(model, nodeView);
            // The cast yields null when the host model is not a RevitDynamoModel, so the node then
            // has no Revit model to work with.
            model.RevitDynamoModel = nodeView.ViewModel.DynamoViewModel.Model as RevitDynamoModel;
        }
    }
}
