// Stand-in for the Revit API (a CAD system) and for RevitServices' DocumentManager, which no
// registry serves. Only the members that the code under src/ and the example call are here.
// The user's clicks in the model are typed instead: each pick prints its prompt and reads one
// line of element ids from the UIDocument's reader.
namespace Autodesk.Revit.DB
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The id of an element in a document.
    /// </summary>
    public class ElementId
    {
        /// <summary>
        /// Makes the id with the given value.
        /// </summary>
        public ElementId(long value)
        {
            Value = value;
        }

        /// <summary>
        /// The id's number.
        /// </summary>
        public long Value { get; }

        /// <inheritdoc />
        public override string ToString() => Value.ToString();
    }

    /// <summary>
    /// Any element of the model.
    /// </summary>
    public class Element
    {
        /// <summary>
        /// Makes an element with its id and name.
        /// </summary>
        public Element(long id, string name)
        {
            Id = new ElementId(id);
            Name = name;
        }

        /// <summary>
        /// The element's id in its document.
        /// </summary>
        public ElementId Id { get; }

        /// <summary>
        /// The element's name.
        /// </summary>
        public string Name { get; }
    }

    /// <summary>
    /// A wall.
    /// </summary>
    public class Wall : Element
    {
        /// <inheritdoc />
        public Wall(long id, string name) : base(id, name) { }
    }

    /// <summary>
    /// An instance of a family placed in the model.
    /// </summary>
    public class FamilyInstance : Element
    {
        /// <inheritdoc />
        public FamilyInstance(long id, string name) : base(id, name) { }
    }

    /// <summary>
    /// What a pick gives back: a reference to the picked element.
    /// </summary>
    public class Reference
    {
        /// <summary>
        /// Makes a reference to the element with the given id.
        /// </summary>
        public Reference(ElementId elementId)
        {
            ElementId = elementId;
        }

        /// <summary>
        /// The id of the referenced element.
        /// </summary>
        public ElementId ElementId { get; }
    }

    /// <summary>
    /// A point in the model; picks made here have none.
    /// </summary>
    public class XYZ
    {
    }

    /// <summary>
    /// An open model and the elements it holds.
    /// </summary>
    public class Document
    {
        private readonly List<Element> elements;

        /// <summary>
        /// Makes a document holding the given elements.
        /// </summary>
        public Document(params Element[] elements)
        {
            this.elements = elements.ToList();
        }

        /// <summary>
        /// The element with the given id, or null where there is none.
        /// </summary>
        public Element GetElement(ElementId id) => elements.FirstOrDefault(e => e.Id.Value == id.Value);

        /// <summary>
        /// The element that the reference points at, or null where there is none.
        /// </summary>
        public Element GetElement(Reference reference) => GetElement(reference.ElementId);
    }
}

namespace Autodesk.Revit.DB.Architecture
{
    /// <summary>
    /// A room.
    /// </summary>
    public class Room : Element
    {
        /// <inheritdoc />
        public Room(long id, string name) : base(id, name) { }
    }
}

namespace Autodesk.Revit.UI
{
    using Autodesk.Revit.DB;
    using System.IO;

    /// <summary>
    /// The document as the user sees it, with the user's picks.
    /// </summary>
    public class UIDocument
    {
        /// <summary>
        /// Makes the user's view of a document; picks print their prompts to the writer and read
        /// the user's clicks, as lines of element ids, from the reader.
        /// </summary>
        public UIDocument(Document document, TextReader input, TextWriter output)
        {
            Document = document;
            Selection = new Selection.Selection(document, input, output);
        }

        /// <summary>
        /// The model's document.
        /// </summary>
        public Document Document { get; }

        /// <summary>
        /// The user's selection in the document.
        /// </summary>
        public Selection.Selection Selection { get; }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    using Autodesk.Revit.DB;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// What a pick gives.
    /// </summary>
    public enum ObjectType
    {
        /// <summary>
        /// Whole elements.
        /// </summary>
        Element,
    }

    /// <summary>
    /// Decides which elements the user may pick.
    /// </summary>
    public interface ISelectionFilter
    {
        /// <summary>
        /// True where the user may pick the element.
        /// </summary>
        bool AllowElement(Element elem);
    }

    /// <summary>
    /// The user's picks in a document.
    /// </summary>
    public class Selection
    {
        private readonly Document document;
        private readonly TextReader input;
        private readonly TextWriter output;

        internal Selection(Document document, TextReader input, TextWriter output)
        {
            this.document = document;
            this.input = input;
            this.output = output;
        }

        /// <summary>
        /// Sets the highlighted selection; nothing is highlighted here.
        /// </summary>
        public void SetElementIds(ICollection<ElementId> elementIds)
        {
        }

        /// <summary>
        /// One click: the first pickable element typed, or null when there is none (cancelled).
        /// </summary>
        public Reference PickObject(ObjectType objectType, ISelectionFilter selectionFilter, string statusPrompt)
        {
            return Pick(selectionFilter, statusPrompt, "click one").Select(e => new Reference(e.Id)).FirstOrDefault();
        }

        /// <summary>
        /// Several clicks: every pickable element typed, empty when cancelled.
        /// </summary>
        public IList<Reference> PickObjects(ObjectType objectType, ISelectionFilter selectionFilter, string statusPrompt)
        {
            return Pick(selectionFilter, statusPrompt, "click several").Select(e => new Reference(e.Id)).ToList();
        }

        /// <summary>
        /// A rectangle dragged over the model: every pickable element inside it, empty when
        /// cancelled.
        /// </summary>
        public IList<Element> PickElementsByRectangle(ISelectionFilter filter, string statusPrompt)
        {
            return Pick(filter, statusPrompt, "drag a rectangle").ToList();
        }

        /// <summary>
        /// Prints the prompt and reads one line of ids; ids that name no element, or whose element
        /// the filter refuses, can't be picked and are passed over.
        /// </summary>
        private IEnumerable<Element> Pick(ISelectionFilter filter, string prompt, string how)
        {
            output.WriteLine($"{prompt} ({how}; type element ids):");
            string line = input.ReadLine() ?? string.Empty;
            return line.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(id => long.TryParse(id, out long value) ? document.GetElement(new ElementId(value)) : null)
                .Where(e => e != null && filter.AllowElement(e))
                .ToList();
        }
    }
}

namespace RevitServices.Persistence
{
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;

    /// <summary>
    /// The documents open in the host, which the host sets.
    /// </summary>
    public class DocumentManager
    {
        /// <summary>
        /// The one manager of the host.
        /// </summary>
        public static DocumentManager Instance { get; } = new DocumentManager();

        /// <summary>
        /// The document the user works in.
        /// </summary>
        public UIDocument CurrentUIDocument { get; set; }

        /// <summary>
        /// The model of the document the user works in.
        /// </summary>
        public Document CurrentDBDocument => CurrentUIDocument?.Document;
    }
}
