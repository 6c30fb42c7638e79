/*
 * Plain mutable holder for a project's name and comments.
 */
using Project.Interfaces;

namespace Project
{
    public class GeneralData : IGeneralData
    {
        public string Name { get; set; }
        public string Comments { get; set; }
    }
}
