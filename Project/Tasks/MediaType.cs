/*
 * Boundary medium types: heat flux or constant temperature.
 */
namespace Project.Tasks
{
    public enum MediaType
    {
        HeatFlux,
        ConstantTemp,
    }
}
