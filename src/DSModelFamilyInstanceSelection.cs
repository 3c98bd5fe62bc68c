/*
 * Groups three deprecated family instance selection nodes with the view customization that links
 * them to the Revit-hosted Dynamo model. The single-pick and drag-pick nodes build directly on
 * ElementSelection<FamilyInstance>, one with SelectionType.One and one with Many. The
 * multiple-pick node goes through ElementAltSelection, whose helper limits Revit picking to
 * FamilyInstance elements and returns null when the user cancels or picks nothing. Every
 * constructor, including the JSON ones used on load, adds an obsolete warning. The view
 * customization is typed on ElementSelection<FamilyInstance>, which all three node classes derive
 * from.
 */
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
    /// Select the Revit Family Instance Element
    /// </summary>
    [IsDesignScriptCompatible]
    [NodeName("Select Family Instance")]
    [NodeCategory("GenerativeDesign.Selection")]
    [NodeDescription("Node_Selection_FamilyInstance_Description", typeof(Properties.Resources))]
    [AlsoKnownAs("GenerativeDesign.DSModelFamilyInstanceSelection")]
    [NodeDeprecated]
    public class DSModelFamilyInstanceSelection : ElementSelection<FamilyInstance>
    {
        /// <summary>
        /// Node constructor.
        /// </summary>
        public DSModelFamilyInstanceSelection()
          : base(SelectionType.One, SelectionObjectType.Element, message, Constants.SelectionPrefix)
        {
            // The single-pick variant warns with the 'instance' message, while the two multi-pick
            // variants below each use a different resource.
            Warning(Properties.Resources.Node_Selection_Instance_Obsolete, true);
        }

        /// <summary>
        /// Restores identifiers and ports from the saved graph, and mirrors the parameterless
        /// constructor's SelectionType.One so a restored node selects the same way as a fresh one.
        /// </summary>
        [JsonConstructor]
        public DSModelFamilyInstanceSelection(IEnumerable<string> selectionIdentifier, IEnumerable<PortModel> inPorts, IEnumerable<PortModel> outPorts)
          : base(SelectionType.One, SelectionObjectType.Element, message, Constants.SelectionPrefix, selectionIdentifier, inPorts, outPorts)
        {
            Warning(Properties.Resources.Node_Selection_Instance_Obsolete, true);
        }

        /// <summary>
        /// Used both as the pick prompt and, through the attribute, as the node description text.
        /// </summary>
        private static string message = Properties.Resources.Node_Selection_FamilyInstance_Description;
    }

    /// <summary>
    /// Select the Revit Family Instances Element By Drag Select
    /// </summary>
    /// <seealso cref="GenerativeDesign.DSModelFamilyInstanceMutlipleSelection" />
    [IsDesignScriptCompatible]
    [NodeName("Drag Select Family Instances")]
    [NodeCategory("GenerativeDesign.Selection")]
    [NodeDescription("Node_Selection_FamilyInstance_Drag_Description", typeof(Properties.Resources))]
    [AlsoKnownAs("GenerativeDesign.DSModelDragFamilyInstanceSelection")]
    [NodeDeprecated]
    public class DSModelDragFamilyInstanceSelection : ElementSelection<FamilyInstance>
    {
        /// <summary>
        /// Node constructor.
        /// </summary>
        public DSModelDragFamilyInstanceSelection()
          : base(SelectionType.Many, SelectionObjectType.Element, message, Constants.SelectionPrefix)
        {
            // Raised on every new drag node, matching the warning added on load.
            Warning(Properties.Resources.Node_Selection_Instances_Obsolete, true);
        }

        /// <summary>
        /// Deserialization counterpart with SelectionType.Many, which keeps saved multi-element
        /// selections.
        /// </summary>
        [JsonConstructor]
        public DSModelDragFamilyInstanceSelection(IEnumerable<string> selectionIdentifier, IEnumerable<PortModel> inPorts, IEnumerable<PortModel> outPorts)
          : base(SelectionType.Many, SelectionObjectType.Element, message, Constants.SelectionPrefix, selectionIdentifier, inPorts, outPorts)
        {
            Warning(Properties.Resources.Node_Selection_Instances_Obsolete, true);
        }

        private static string message = Properties.Resources.Node_Selection_FamilyInstance_Drag_Description;
    }

    /// <summary>
    /// Select the Revit Family Instances Element By Clicking
    /// </summary>
    [IsDesignScriptCompatible]
    [NodeName("Select Multiple Family Instances")]
    [NodeCategory("GenerativeDesign.Selection")]
    [NodeDescription("Node_Selection_FamilyInstance_Multiple_Description", typeof(Properties.Resources))]
    [AlsoKnownAs("GenerativeDesign.DSModelFamilyInstanceMutlipleSelection")]
    [NodeDeprecated]
    public class DSModelFamilyInstanceMutlipleSelection : ElementAltSelection<FamilyInstance>
    {
        /// <summary>
        /// Node constructor.
        /// </summary>
        public DSModelFamilyInstanceMutlipleSelection()
           : base(SelectionType.Many, SelectionObjectType.Element, message, Constants.SelectionPrefix)
        {
            // The pick variant warns with the 'instances' pick message, which is distinct from the
            // drag variant's.
            Warning(Properties.Resources.Node_Pick_Instances_Obsolete, true);
        }

        /// <summary>
        /// Deserializing constructor. A restored node still uses the ElementAltSelection helper,
        /// because that comes from the class's property override and not from saved data.
        /// </summary>
        [JsonConstructor]
        public DSModelFamilyInstanceMutlipleSelection(IEnumerable<string> selectionIdentifier, IEnumerable<PortModel> inPorts, IEnumerable<PortModel> outPorts)
          : base(SelectionType.Many, SelectionObjectType.Element, message, Constants.SelectionPrefix, selectionIdentifier, inPorts, outPorts)
        {
            Warning(Properties.Resources.Node_Pick_Instances_Obsolete, true);
        }

        /// <summary>
        /// The prompt text comes from a _Message resource, unlike the two classes above, which
        /// reuse their description resource.
        /// </summary>
        private static string message = Properties.Resources.Node_Selection_FamilyInstance_Multiple_Message;
    }

    /// <summary>
    /// View customization class for family instance selection nodes.
    /// </summary>
    public class DSFamilyInstanceSelectionNodeViewCustomization : SelectionBaseNodeViewCustomization<FamilyInstance, Element>, INodeViewCustomization<ElementSelection<FamilyInstance>>
    {
        /// <summary>
        /// At run-time, this method is called during the node
        /// creation. Here you can do any custom actions on the
        /// view of the node.
        /// </summary>
        /// <param name="model">The NodeModel representing the node's core logic.</param>
        /// <param name="nodeView">The NodeView representing the node in the graph.</param>
        public void CustomizeView(ElementSelection<FamilyInstance> model, NodeView nodeView)
        {
            // Runs the shared base customization first, then gives the node model a reference to
            // the host Dynamo model.
            base.CustomizeView(model, nodeView);
            // 'as' leaves RevitDynamoModel null if the running Dynamo model is not a
            // RevitDynamoModel.
            model.RevitDynamoModel = nodeView.ViewModel.DynamoViewModel.Model as RevitDynamoModel;
        }
    }
}
