namespace GenerativeDesign
{
    using Autodesk.Revit.DB;
    using CoreNodeModels;
    using global::Dynamo.Graph.Nodes;
    using global::Dynamo.Nodes;
    using GenerativeDesign.Dynamo.Nodes.Revit;
    using Newtonsoft.Json;
    using System.Collections.Generic;

    /// <summary>
    /// Alt Selection node allowing the selection of Revit Elements
    /// </summary>
    public abstract class ElementAltSelection<TSelection> : ElementSelection<TSelection>
      where TSelection : Element
    {
        /// <summary>
        /// Node constructor.
        /// </summary>
        /// <param name="selectionType">Selection type (one or many)</param>
        /// <param name="selectionObjectType">Selection object type (element, face, point, etc.)</param>
        /// <param name="prefix">Node GUID prefix</param>
        /// <param name="message">Description</param>
        protected ElementAltSelection(
          SelectionType selectionType,
          SelectionObjectType selectionObjectType,
          string message,
          string prefix)
          : base(selectionType, selectionObjectType, message, prefix) { }

        /// <summary>
        /// Constructor used during deserialization.
        /// </summary>
        /// <param name="selectionType">Selection type (one or many)</param>
        /// <param name="selectionObjectType">Selection object type (element, face, point, etc.)</param>
        /// <param name="prefix">Node GUID prefix</param>
        /// <param name="message">Description</param>
        /// <param name="selectionIdentifier">Selected object identifier (unique id)</param>
        /// <param name="inPorts">Input ports.</param>
        /// <param name="outPorts">Output ports.</param>
        [JsonConstructor]
        protected ElementAltSelection(
          SelectionType selectionType,
          SelectionObjectType selectionObjectType,
          string message,
          string prefix,
          IEnumerable<string> selectionIdentifier,
          IEnumerable<PortModel> inPorts,
          IEnumerable<PortModel> outPorts)
          : base(selectionType, selectionObjectType, message, prefix, selectionIdentifier, inPorts, outPorts) { }

        /// <summary>
        /// Selection helper is the actual code that handles the selection request.
        /// </summary>
        public override IModelSelectionHelper<TSelection> SelectionHelper { get { return RevitElementSelectionHelper<TSelection>.Instance; } }
    }
}
