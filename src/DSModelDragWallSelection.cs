/*
 * Defines a deprecated Dynamo node that picks several Revit walls at once through the
 * ElementSelection<Wall> base, with SelectionType.Many and an element-level object type. Both
 * constructors add the same obsolete warning, so the node carries it whether it is placed new or
 * loaded from a saved graph.
 */
namespace GenerativeDesign
{
    using Autodesk.Revit.DB;
    using CoreNodeModels;
    using global::Dynamo.Applications.Models;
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
    /// Select the Revit Wall Element By Drag Select.
    /// </summary>
    /// <seealso cref="GenerativeDesign.DSModelWallMutlipleSelection" />
    [IsDesignScriptCompatible]
    [NodeName("Drag Select Wall Elements")]
    [NodeCategory("GenerativeDesign.Selection")]
    [NodeDescription("Node_Selection_Wall_Drag_Description", typeof(Resources))]
    [AlsoKnownAs("GenerativeDesign.DSModelDragWallSelection")]
    [NodeDeprecated]
    public class DSModelDragWallSelection : ElementSelection<Wall>
    {
        /// <summary>
        /// Node constructor.
        /// </summary>
        public DSModelDragWallSelection()
          : base(SelectionType.Many, SelectionObjectType.Element, message, Constants.SelectionPrefix)
        {
            // Raised on each new instance, so the obsolete notice shows as soon as the node is
            // placed.
            Warning(Properties.Resources.Node_Selection_MultipleElements_Obsolete, true);
        }

        /// <summary>
        /// Deserialization path: restores the stored selection identifiers and ports, with the same
        /// selection settings as the parameterless constructor.
        /// </summary>
        [JsonConstructor]
        public DSModelDragWallSelection(IEnumerable<string> selectionIdentifier, IEnumerable<PortModel> inPorts, IEnumerable<PortModel> outPorts)
          : base(SelectionType.Many, SelectionObjectType.Element, message, Constants.SelectionPrefix, selectionIdentifier, inPorts, outPorts)
        {
            Warning(Properties.Resources.Node_Selection_MultipleElements_Obsolete, true);
        }

        /// <summary>
        /// Reads the wall drag description resource, so the pick prompt and the node description
        /// share one text.
        /// </summary>
        private static string message = Properties.Resources.Node_Selection_Wall_Drag_Description;
    }
}
