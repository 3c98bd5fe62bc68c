// DocumentManager is one shared instance, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace GenerativeDesign.Tests
{
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Architecture;
    using Autodesk.Revit.UI;
    using CoreNodeModels;
    using global::Dynamo.Applications.Models;
    using global::Dynamo.Controls;
    using global::Dynamo.Graph.Nodes;
    using global::Dynamo.Models;
    using GenerativeDesign.Dynamo.Nodes.Revit.Properties;
    using Newtonsoft.Json;
    using RevitServices.Persistence;
    using System;
    using System.IO;
    using System.Reflection;
    using Xunit;

    /// <summary>
    /// The selection nodes, run as the host runs them, on one document of every kind of element.
    /// </summary>
    public class SelectionNodeTests
    {
        /// <summary>
        /// Each node's Select keeps exactly the elements of its kind that its pick allows, after
        /// prompting with its own text; its description and warning are the resource texts.
        /// </summary>
        [Theory]
        [InlineData(typeof(DSModelWallSelection), nameof(Resources.Node_Selection_Wall_Description), nameof(Resources.Node_Selection_Element_Obsolete), nameof(Resources.Node_Selection_Wall_Description), "click one", "1")]
        [InlineData(typeof(DSModelRoomSelection), nameof(Resources.Node_Selection_Room_Description), nameof(Resources.Node_Selection_Element_Obsolete), nameof(Resources.Node_Selection_Room_Description), "click one", "3")]
        [InlineData(typeof(DSModelFamilyInstanceSelection), nameof(Resources.Node_Selection_FamilyInstance_Description), nameof(Resources.Node_Selection_Instance_Obsolete), nameof(Resources.Node_Selection_FamilyInstance_Description), "click one", "4")]
        [InlineData(typeof(DSModelDragWallSelection), nameof(Resources.Node_Selection_Wall_Drag_Description), nameof(Resources.Node_Selection_MultipleElements_Obsolete), nameof(Resources.Node_Selection_Wall_Drag_Description), "drag a rectangle", "1, 2")]
        [InlineData(typeof(DSModelDragFamilyInstanceSelection), nameof(Resources.Node_Selection_FamilyInstance_Drag_Description), nameof(Resources.Node_Selection_Instances_Obsolete), nameof(Resources.Node_Selection_FamilyInstance_Drag_Description), "drag a rectangle", "4, 5")]
        [InlineData(typeof(DSModelWallMutlipleSelection), nameof(Resources.Node_Selection_Wall_Multiple_Description), nameof(Resources.Node_Selection_MultipleElements_Obsolete), nameof(Resources.Node_Selection_Wall_Multiple_Message), "click several", "1, 2")]
        [InlineData(typeof(DSModelFamilyInstanceMutlipleSelection), nameof(Resources.Node_Selection_FamilyInstance_Multiple_Description), nameof(Resources.Node_Pick_Instances_Obsolete), nameof(Resources.Node_Selection_FamilyInstance_Multiple_Message), "click several", "4, 5")]
        [InlineData(typeof(DSModelElementMutlipleSelection), nameof(Resources.Node_Selection_Element_Multiple_Description), nameof(Resources.Node_Pick_Model_Elements_Obsolete), nameof(Resources.Node_Selection_Element_Multiple_Message), "click several", "1, 3, 4, 6, 2, 5")]
        public void SelectKeepsOnlyTheElementsOfTheNodesKind(Type nodeType, string description, string warning, string prompt, string pick, string picked)
        {
            StringWriter screen = OpenDocument("1 3 4 6 2 5 99\n");
            dynamic node = Activator.CreateInstance(nodeType);
            node.Select();

            Assert.Equal(Text(description), nodeType.GetCustomAttribute<NodeDescriptionAttribute>().ElementDescription);
            Assert.Equal(Text(warning), (string)node.WarningMessage);
            Assert.Contains($"{Text(prompt)} ({pick};", screen.ToString());
            Assert.Equal(picked, string.Join(", ", node.SelectionIdentifier));
        }

        /// <summary>
        /// A cancelled click pick leaves the node's earlier selection, and the click helper's
        /// single pick gives the one element picked.
        /// </summary>
        [Fact]
        public void CancelledPickKeepsTheEarlierSelectionAndSinglePickGivesThePickedElement()
        {
            OpenDocument("1\n\n");
            var node = new DSModelWallMutlipleSelection();
            node.Select();
            node.Select();
            Assert.Equal(new[] { "1" }, node.SelectionIdentifier);

            OpenDocument("6 2 1\n");
            var picked = RevitElementSelectionHelper<Wall>.Instance.RequestSelectionOfType("Pick", SelectionType.One, SelectionObjectType.Element);
            Assert.Equal(2, Assert.Single(picked).Id.Value);
        }

        /// <summary>
        /// A saved node reopens through its JSON constructor with its identifiers and warning, and
        /// still picks by its own kind of pick.
        /// </summary>
        [Fact]
        public void SavedNodeReopensWithItsSelection()
        {
            OpenDocument("1 2\n");
            var node = new DSModelDragWallSelection();
            node.Select();
            var reopened = JsonConvert.DeserializeObject<DSModelDragWallSelection>(JsonConvert.SerializeObject(node));

            Assert.Equal(new[] { "1", "2" }, reopened.SelectionIdentifier);
            Assert.Equal(Text(nameof(Resources.Node_Selection_MultipleElements_Obsolete)), reopened.WarningMessage);

            StringWriter screen = OpenDocument("2 3\n");
            reopened.Select();
            Assert.Contains($"{Text(nameof(Resources.Node_Selection_Wall_Drag_Description))} (drag a rectangle;", screen.ToString());
            Assert.Equal(new[] { "2" }, reopened.SelectionIdentifier);
        }

        /// <summary>
        /// The wall view customization gives the node the host's Revit model, and none where the
        /// host's model is not Revit's.
        /// </summary>
        [Fact]
        public void ViewAttachesTheRevitModelOnlyWhereTheHostHasOne()
        {
            var node = new DSModelWallSelection();
            var revit = new RevitDynamoModel();
            new DSWallSelectionNodeViewCustomization().CustomizeView(node, new NodeView(revit));
            Assert.Same(revit, node.RevitDynamoModel);

            new DSWallSelectionNodeViewCustomization().CustomizeView(node, new NodeView(new DynamoModel()));
            Assert.Null(node.RevitDynamoModel);
        }

        /// <summary>
        /// Opens a document of two walls, a room, two family instances and a plain element, whose
        /// user types the given lines; gives what the picks print.
        /// </summary>
        private static StringWriter OpenDocument(string typed)
        {
            var screen = new StringWriter();
            var document = new Document(new Wall(1, "Wall"), new Wall(2, "Wall"), new Room(3, "Room"),
                new FamilyInstance(4, "Door"), new FamilyInstance(5, "Window"), new Element(6, "Grid"));
            DocumentManager.Instance.CurrentUIDocument = new UIDocument(document, new StringReader(typed), screen);
            return screen;
        }

        /// <summary>
        /// The resource text of that name, which must be there.
        /// </summary>
        private static string Text(string name)
        {
            string text = Resources.ResourceManager.GetString(name);
            Assert.NotNull(text);
            return text;
        }
    }
}
