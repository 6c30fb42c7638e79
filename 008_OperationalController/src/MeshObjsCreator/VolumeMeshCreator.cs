using Model.ModelData;
using Model.Interfaces.ObjectsData;
using Model.Interfaces.MeshObjects;
using Model.MeshObjects;
using Triangle = Model.MeshObjects.ElementSurface;
using Model.BehaviorDefinition;

namespace OperationalController.MeshObjsCreator;

/// <summary>
/// Конвертер 2D поверхности в 3D мешь
/// </summary>
public partial class VolumeMeshCreator : IVolumeMeshCreator
{
}
