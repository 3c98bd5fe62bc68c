/*
 * Defines a deprecated click-to-pick node for several Revit walls. Through
 * ElementAltSelection<Wall>, the selection helper clears the Revit selection, logs the prompt and
 * lets the user pick only elements that are Wall. An empty or cancelled pick yields null.
 */
namespace GenerativeDesign
{
    using Autodesk.Revit.DB;
    using CoreNodeModels;
    using global::Dynamo.Graph.Nodes;
    using global::Dynamo.Nodes;
    using GenerativeDesign.Dynamo.Nodes.Revit;
    using GenerativeDesign.Dynamo.Nodes.Revit.Properties;
    using Newtonsoft.Json;
    using System.Collections.Generic;
    using Properties = GenerativeDesign.Dynamo.Nodes.Revit.Properties;

    /// <summary>
    /// Select the Revit Wall Element By Clicking.
    /// </summary>
    [IsDesignScriptCompatible]
    [NodeName("Select Multiple Wall Elements")]
    [NodeCategory("GenerativeDesign.Selection")]
    [NodeDescription("Node_Selection_Wall_Multiple_Description", typeof(Resources))]
    [AlsoKnownAs("GenerativeDesign.DSModelWallMutlipleSelection")]
    [NodeDeprecated]
    public class DSModelWallMutlipleSelection : ElementAltSelection<Wall>
    {
        /// <summary>
        /// Node constructor.
        /// </summary>
        public DSModelWallMutlipleSelection()
           : base(SelectionType.Many, SelectionObjectType.Element, message, Constants.SelectionPrefix)
        {
            // Shares its obsolete warning resource with the drag wall node.
            Warning(Properties.Resources.Node_Selection_MultipleElements_Obsolete, true);
        }

        /// <summary>
        /// JSON path for saved graphs, which restores identifiers and ports.
        /// </summary>
        [JsonConstructor]
        public DSModelWallMutlipleSelection(IEnumerable<string> selectionIdentifier, IEnumerable<PortModel> inPorts, IEnumerable<PortModel> outPorts)
          : base(SelectionType.Many, SelectionObjectType.Element, message, Constants.SelectionPrefix, selectionIdentifier, inPorts, outPorts)
        {
            Warning(Properties.Resources.Node_Selection_MultipleElements_Obsolete, true);
        }

        /// <summary>
        /// The click-pick prompt comes from a _Message resource, separate from the description
        /// resource.
        /// </summary>
        private static string message = Properties.Resources.Node_Selection_Wall_Multiple_Message;
    }
}
