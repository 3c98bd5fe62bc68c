// Stand-in for Dynamo (the visual-programming host) and its Revit build, which no registry serves.
// Only the members that the code under src/ and the example call are here. The views are plain
// classes: no WPF control is drawn.
namespace Autodesk.DesignScript.Runtime
{
    using System;

    /// <summary>
    /// Says whether the host's library lists the class.
    /// </summary>
    public class IsVisibleInDynamoLibraryAttribute : Attribute
    {
        /// <summary>
        /// Shows or hides the class in the library; the library here lists node classes only.
        /// </summary>
        public IsVisibleInDynamoLibraryAttribute(bool visible)
        {
        }
    }
}

namespace Dynamo.Logging
{
    using System;

    /// <summary>
    /// Writes messages to the host's log.
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Writes the message.
        /// </summary>
        void Log(string message);
    }

    /// <summary>
    /// A class that writes to the host's log.
    /// </summary>
    public abstract class LogSourceBase
    {
        /// <summary>
        /// The log of this source, which is the console here.
        /// </summary>
        protected ILogger AsLogger() => new ConsoleLogger();

        private class ConsoleLogger : ILogger
        {
            public void Log(string message) => Console.WriteLine(message);
        }
    }
}

namespace Dynamo.Graph.Nodes
{
    using Newtonsoft.Json;
    using System;
    using System.Reflection;

    /// <summary>
    /// Marks a node that the graph may run.
    /// </summary>
    public class IsDesignScriptCompatibleAttribute : Attribute
    {
    }

    /// <summary>
    /// The node's name in the library.
    /// </summary>
    public class NodeNameAttribute : Attribute
    {
        /// <summary>
        /// Names the node.
        /// </summary>
        public NodeNameAttribute(string name)
        {
            Name = name;
        }

        /// <summary>
        /// The node's name.
        /// </summary>
        public string Name { get; }
    }

    /// <summary>
    /// The library category that the node is listed under.
    /// </summary>
    public class NodeCategoryAttribute : Attribute
    {
        /// <summary>
        /// Files the node under the category.
        /// </summary>
        public NodeCategoryAttribute(string category)
        {
            ElementCategory = category;
        }

        /// <summary>
        /// The node's category.
        /// </summary>
        public string ElementCategory { get; }
    }

    /// <summary>
    /// The node's description, kept in a resource class.
    /// </summary>
    public class NodeDescriptionAttribute : Attribute
    {
        /// <summary>
        /// Takes the description from the resource class's property of that name.
        /// </summary>
        public NodeDescriptionAttribute(string descriptionResourceID, Type resourceType)
        {
            ElementDescription = (string)resourceType.GetProperty(descriptionResourceID, BindingFlags.Public | BindingFlags.Static).GetValue(null);
        }

        /// <summary>
        /// The node's description.
        /// </summary>
        public string ElementDescription { get; }
    }

    /// <summary>
    /// The names that the node had before, so that older graphs find it.
    /// </summary>
    public class AlsoKnownAsAttribute : Attribute
    {
        /// <summary>
        /// Gives the node's former names; no older graph is opened here.
        /// </summary>
        public AlsoKnownAsAttribute(params string[] values)
        {
        }
    }

    /// <summary>
    /// Marks a node that is superseded.
    /// </summary>
    public class NodeDeprecatedAttribute : Attribute
    {
    }

    /// <summary>
    /// An input or output port of a node.
    /// </summary>
    public class PortModel
    {
    }

    /// <summary>
    /// A node of the graph. Only what is marked with JsonProperty is saved with the graph.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public abstract class NodeModel
    {
        /// <summary>
        /// The node's warning, or null where it has none.
        /// </summary>
        public string WarningMessage { get; private set; }

        /// <summary>
        /// Shows the warning on the node; a persistent one stays after the graph runs again.
        /// </summary>
        public void Warning(string message, bool isPersistent)
        {
            WarningMessage = message;
        }
    }
}

namespace CoreNodeModels
{
    using Dynamo.Graph.Nodes;
    using Newtonsoft.Json;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Whether a pick takes one object or several.
    /// </summary>
    public enum SelectionType
    {
        /// <summary>
        /// One object.
        /// </summary>
        One,

        /// <summary>
        /// Several objects.
        /// </summary>
        Many,
    }

    /// <summary>
    /// What kind of object a pick takes.
    /// </summary>
    public enum SelectionObjectType
    {
        /// <summary>
        /// Whole elements.
        /// </summary>
        Element,
    }

    /// <summary>
    /// Asks the user to pick objects of type T.
    /// </summary>
    public interface IModelSelectionHelper<T>
    {
        /// <summary>
        /// The picked objects, or null where nothing new was picked.
        /// </summary>
        IEnumerable<T> RequestSelectionOfType(string selectionMessage, SelectionType selectionType, SelectionObjectType objectType);
    }

    /// <summary>
    /// A node that keeps what the user picked in the model.
    /// </summary>
    public abstract class SelectionBase<TSelection, TResult> : NodeModel
    {
        private readonly SelectionType selectionType;
        private readonly SelectionObjectType selectionObjectType;
        private readonly string message;
        private readonly string prefix;
        private List<string> selectionIdentifier;

        /// <summary>
        /// Makes a node with nothing picked.
        /// </summary>
        protected SelectionBase(SelectionType selectionType, SelectionObjectType selectionObjectType, string message, string prefix)
            : this(selectionType, selectionObjectType, message, prefix, null, null, null)
        {
        }

        /// <summary>
        /// Makes a node of a saved graph with the identifiers it had picked.
        /// </summary>
        protected SelectionBase(SelectionType selectionType, SelectionObjectType selectionObjectType, string message, string prefix,
            IEnumerable<string> selectionIdentifier, IEnumerable<PortModel> inPorts, IEnumerable<PortModel> outPorts)
        {
            this.selectionType = selectionType;
            this.selectionObjectType = selectionObjectType;
            this.message = message;
            this.prefix = prefix;
            this.selectionIdentifier = selectionIdentifier?.ToList() ?? new List<string>();
        }

        /// <summary>
        /// Asks the user for the pick.
        /// </summary>
        public abstract IModelSelectionHelper<TSelection> SelectionHelper { get; }

        /// <summary>
        /// The identifiers of the picked objects, which the graph saves.
        /// </summary>
        [JsonProperty]
        public IEnumerable<string> SelectionIdentifier => selectionIdentifier;

        /// <summary>
        /// The node's text: its prefix and the picked identifiers.
        /// </summary>
        public string Text => $"{prefix} : {string.Join(", ", selectionIdentifier)}";

        /// <summary>
        /// The node's Select button: asks for a pick and keeps it; where nothing new was picked,
        /// the earlier selection stays.
        /// </summary>
        public void Select()
        {
            IEnumerable<TSelection> picked = SelectionHelper.RequestSelectionOfType(message, selectionType, selectionObjectType);
            if (picked == null)
                return;
            selectionIdentifier = picked.Select(GetIdentifier).ToList();
        }

        /// <summary>
        /// The identifier of a picked object.
        /// </summary>
        protected abstract string GetIdentifier(TSelection selection);
    }
}

namespace Dynamo.Models
{
    /// <summary>
    /// The host's model of the open graphs.
    /// </summary>
    public class DynamoModel
    {
    }
}

namespace Dynamo.Applications.Models
{
    using Dynamo.Models;

    /// <summary>
    /// The host's model when the host runs inside Revit.
    /// </summary>
    public class RevitDynamoModel : DynamoModel
    {
    }
}

namespace Dynamo.ViewModels
{
    using Dynamo.Models;

    /// <summary>
    /// The view model of the host's window.
    /// </summary>
    public class DynamoViewModel
    {
        /// <summary>
        /// The host's model.
        /// </summary>
        public DynamoModel Model { get; set; }
    }

    /// <summary>
    /// The view model of a node's view.
    /// </summary>
    public class NodeViewModel
    {
        /// <summary>
        /// The view model of the host's window.
        /// </summary>
        public DynamoViewModel DynamoViewModel { get; set; }
    }
}

namespace Dynamo.Controls
{
    using Dynamo.Models;
    using Dynamo.ViewModels;

    /// <summary>
    /// A node's view in the graph.
    /// </summary>
    public class NodeView
    {
        /// <summary>
        /// Makes the view of a node in a host whose model is the given one.
        /// </summary>
        public NodeView(DynamoModel model)
        {
            ViewModel = new NodeViewModel { DynamoViewModel = new DynamoViewModel { Model = model } };
        }

        /// <summary>
        /// The view's view model.
        /// </summary>
        public NodeViewModel ViewModel { get; }
    }
}

namespace Dynamo.Wpf
{
    using Dynamo.Controls;
    using Dynamo.Graph.Nodes;

    /// <summary>
    /// Customizes the view of every node of type T, when the host makes it.
    /// </summary>
    public interface INodeViewCustomization<in T> where T : NodeModel
    {
        /// <summary>
        /// Customizes the node's view.
        /// </summary>
        void CustomizeView(T model, NodeView nodeView);
    }
}

namespace CoreNodeModelsWpf.Nodes
{
    using CoreNodeModels;
    using Dynamo.Controls;
    using Dynamo.Wpf;

    /// <summary>
    /// The view of a selection node, with its Select button and text.
    /// </summary>
    public class SelectionBaseNodeViewCustomization<TSelection, TResult> : INodeViewCustomization<SelectionBase<TSelection, TResult>>
    {
        /// <summary>
        /// Adds the Select button and the text to the node's view; no control is drawn here.
        /// </summary>
        public void CustomizeView(SelectionBase<TSelection, TResult> model, NodeView nodeView)
        {
        }
    }
}

namespace Dynamo.Nodes
{
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using Autodesk.Revit.UI.Selection;
    using CoreNodeModels;
    using Dynamo.Applications.Models;
    using Dynamo.Graph.Nodes;
    using RevitServices.Persistence;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// A node that keeps the elements of type TSelection that the user picked in the document.
    /// </summary>
    public abstract class ElementSelection<TSelection> : SelectionBase<TSelection, Element>
        where TSelection : Element
    {
        /// <summary>
        /// Makes a node with nothing picked.
        /// </summary>
        protected ElementSelection(SelectionType selectionType, SelectionObjectType selectionObjectType, string message, string prefix)
            : base(selectionType, selectionObjectType, message, prefix)
        {
        }

        /// <summary>
        /// Makes a node of a saved graph with the identifiers it had picked.
        /// </summary>
        protected ElementSelection(SelectionType selectionType, SelectionObjectType selectionObjectType, string message, string prefix,
            IEnumerable<string> selectionIdentifier, IEnumerable<PortModel> inPorts, IEnumerable<PortModel> outPorts)
            : base(selectionType, selectionObjectType, message, prefix, selectionIdentifier, inPorts, outPorts)
        {
        }

        /// <summary>
        /// The host's model, where it runs inside Revit.
        /// </summary>
        public RevitDynamoModel RevitDynamoModel { get; set; }

        /// <summary>
        /// The host's own pick: one click for SelectionType.One, a dragged rectangle for Many.
        /// </summary>
        public override IModelSelectionHelper<TSelection> SelectionHelper { get; } = new HostPick();

        /// <inheritdoc />
        protected override string GetIdentifier(TSelection selection) => selection.Id.ToString();

        /// <summary>
        /// Picks elements of type TSelection only; gives null where nothing was picked.
        /// </summary>
        private class HostPick : IModelSelectionHelper<TSelection>, ISelectionFilter
        {
            public IEnumerable<TSelection> RequestSelectionOfType(string selectionMessage, SelectionType selectionType, SelectionObjectType objectType)
            {
                UIDocument uiDoc = DocumentManager.Instance.CurrentUIDocument;
                IEnumerable<Element> picked = selectionType == SelectionType.One
                    ? new[] { uiDoc.Selection.PickObject(ObjectType.Element, this, selectionMessage) }.Where(r => r != null).Select(uiDoc.Document.GetElement)
                    : uiDoc.Selection.PickElementsByRectangle(this, selectionMessage);
                List<TSelection> elements = picked.Cast<TSelection>().ToList();
                return elements.Count == 0 ? null : elements;
            }

            public bool AllowElement(Element elem) => elem is TSelection;
        }
    }
}
