#:project ../OperationalController/OperationalController.csproj
// Example: append a mesh file to a new project, print its counts and export it to STL.
// Usage: dotnet run examples/fem.cs -- <mesh file: .inp .asc .dat .stl .cdb .bpf2> [out.stl]
using OperationalController;

var mesh = Path.GetFullPath(args[0]);
var output = args.Length > 1 ? args[1] : Path.ChangeExtension(mesh, ".out.stl");

var controller = new ProjectController();
controller.CreateProject(Path.Combine(Path.GetDirectoryName(mesh), "example.bpf2"));
controller.Append(mesh);

Console.WriteLine($"nodes: {controller.GetAllModelNodes().Count()}");
Console.WriteLine($"elements: {controller.GetAllModelElements().Count()}");
Console.WriteLine($"free nodes: {controller.FindFreeNodes().Count()}");
controller.ExportMesh(output);
Console.WriteLine($"exported: {output}");
