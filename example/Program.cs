// The host's part, played by a short console program and nothing more: it makes a Revit document
// (stand-in), places every node of the library, applies the library's view customizations,
// presses each node's Select (the user types the picked element ids), then saves and reopens it.
namespace Example
{
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Architecture;
    using Autodesk.Revit.UI;
    using Dynamo.Applications.Models;
    using Dynamo.Controls;
    using Dynamo.Graph.Nodes;
    using Dynamo.Wpf;
    using GenerativeDesign;
    using Newtonsoft.Json;
    using RevitServices.Persistence;
    using System;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Runs every node of the library on the user's typed picks.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Entry point.
        /// </summary>
        public static void Main()
        {
            Element[] elements =
            {
                new Wall(1, "Basic Wall"), new Wall(2, "Curtain Wall"), new Room(3, "Kitchen"),
                new FamilyInstance(4, "Door"), new FamilyInstance(5, "Window"), new Element(6, "Grid A"),
            };
            DocumentManager.Instance.CurrentUIDocument = new UIDocument(new Document(elements), Console.In, Console.Out);
            Console.WriteLine("The document:");
            foreach (Element element in elements)
                Console.WriteLine($"  {element.Id}  {element.GetType().Name,-15}{element.Name}");

            Type[] libraryTypes = typeof(DSModelWallSelection).Assembly.GetTypes();
            foreach (Type type in libraryTypes.Where(t => t.GetCustomAttribute<NodeNameAttribute>() != null))
            {
                dynamic node = Activator.CreateInstance(type);
                Console.WriteLine();
                Console.WriteLine($"== {type.GetCustomAttribute<NodeNameAttribute>().Name} ({type.GetCustomAttribute<NodeCategoryAttribute>().ElementCategory})");
                Console.WriteLine($"   description: {type.GetCustomAttribute<NodeDescriptionAttribute>().ElementDescription}");
                Console.WriteLine($"   warning: {node.WarningMessage}");

                // The host calls every customization whose model type the node fits.
                var view = new NodeView(new RevitDynamoModel());
                foreach (Type customization in libraryTypes)
                {
                    foreach (Type viewInterface in customization.GetInterfaces().Except(customization.BaseType?.GetInterfaces() ?? Type.EmptyTypes)
                        .Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(INodeViewCustomization<>) && i.GetGenericArguments()[0].IsInstanceOfType(node)))
                    {
                        viewInterface.GetMethod("CustomizeView").Invoke(Activator.CreateInstance(customization), new object[] { node, view });
                    }
                }
                Console.WriteLine($"   Revit model attached: {node.RevitDynamoModel != null}");

                node.Select();
                Console.WriteLine($"   picked: {node.Text}");

                dynamic reopened = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(node), type);
                Console.WriteLine($"   reopened with: {string.Join(", ", reopened.SelectionIdentifier)}; warning: {reopened.WarningMessage}");
            }
        }
    }
}
