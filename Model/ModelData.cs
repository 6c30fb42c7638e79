using Model.GeometryObjects;
using Model.Interfaces;
using Geometry.Attribute;
using Model.IO;
using Model.IO.STL;
using System;
using System.IO;

namespace Model
{
    /***
     ModelData - класс, хранящий проект. Проект разделен на 2 сущности:
        1) Модель рассматриваемого объекта - ObjectData
        2) Данные о группах - GroupData
    ***/
    public class ModelData : IModelData
    {
        #region  Properties and fields        

        /// <summary>
        /// Объекты модели
        /// </summary>
        public IObjectsData ObjectData { get; private set; } = new ObjectsData();

        /// <summary>
        /// Группы Модели
        /// </summary>
        public IGroupData GroupData { get; private set; } = new GroupsData.GroupData();

        public IModelSaver Saver { get; set; } = new SaveModelToBPFTextFile();

        public IModelLoader Loader { get; set; } = new LoadModelFromBPFTextFile();

        /// <summary>
        /// Дополнительная информация для модели
        /// </summary>
        public VolumeData VolumeData { get; } = new VolumeData();

        #endregion

        #region  Methods

        /// <summary>
        /// метод append - присоединяет данные из modelData  
        /// </summary>
        /// <param name="modelData"> - объект данных модели</param>
        public void Append(IModelData modelData)
        {
            // Merges node and element collections first, then geometric points, curves and
            // surfaces; each collection's Append decides how numbers from the other model are
            // treated.
            this.ObjectData.NodesSet.Append(modelData.ObjectData.NodesSet);
            this.ObjectData.E1DCollection.Append(modelData.ObjectData.E1DCollection);
            this.ObjectData.E2DCollection.Append(modelData.ObjectData.E2DCollection);
            this.ObjectData.E3DCollection.Append(modelData.ObjectData.E3DCollection);

            this.ObjectData.PointsSet.Append(modelData.ObjectData.PointsSet);
            this.ObjectData.CurveSet.Append(modelData.ObjectData.CurveSet);
            this.ObjectData.SurfaceSet.Append(modelData.ObjectData.SurfaceSet);

            // Groups are added one by one into the existing group data, so groups already held are
            // kept alongside the incoming ones; each incoming group is numbered past the held ones.
            int number = this.GroupData.Select(x => x.Number).DefaultIfEmpty(-1).Max();
            foreach (IGroup group in modelData.GroupData)
            {
                var numbered = new Model.GroupsData.Group(++number, group.Name, group.ObjType);
                numbered.AddRange(group);
                this.GroupData.Add(numbered);
            }
        }

        /// <summary>
        /// метод ClearAll - очищает все данные модели
        /// </summary>
        public void ClearAll()
        {
            // Clears object data and group data in place; the collections keep their identity,
            // unlike Load, which swaps them out.
            this.ObjectData.ClearAll();
            this.GroupData.Clear();
        }

        /// <summary>
        /// Загрузка данных
        /// </summary>
        /// <param name="path"> - путь к файлу</param>
		[Warning("По возможности не использовать. Использовать метод load,Import контроллера")]
		public void Load(string path)
        {
            // Replaces both ObjectData and GroupData with the references from the loaded model;
            // VolumeData is not touched.
            IModelData modelData = Loader.Load(path);
            this.ObjectData = modelData.ObjectData;
            this.GroupData = modelData.GroupData;
        }

        /// <summary>
        /// сохранение данных
        /// </summary>
        /// <param name="path"> - путь к файлу</param>
        public void Save(string path)
        {
            // The format is chosen only from the file extension, and the check is case-sensitive:
            // ".stl", ".STL", ".asc" and ".ASC" are accepted, but ".bpf" only in lower case, so
            // "model.BPF" falls through to the exception.
            string extension = System.IO.Path.GetExtension(path);

            IModelSaver saver = new SaveModelToBPF2TextFile();

            if (extension == ".bpf")
            {
                saver = new SaveModelToBPFTextFile();
            }
            else if (extension == ".stl" || extension == ".STL")
            {
                saver = new SaveToTxtSTLFile();
            }else if(extension == ".asc" || extension == ".ASC")
            {
                saver = new SaveModelToASCIITextFile();
            }
            else
            {
                // Any other extension, including a path with none, throws before anything is
                // written.
                throw new Exception("Неизвестный формат сохранения модели");
            }

            saver.Save(this, path);
        }

        /// <summary>
        /// метод SetGroupData - задает данные о группах
        /// </summary>
        /// <param name="groupData"> - данные о группах</param>
        public void SetGroupData(IGroupData groupData)
        {
            // Replaces the reference outright; the previous group data is not merged or cleared.
            GroupData = groupData;
        }

        /// <summary>
        /// метод setObjectData - задает данные моделироемого объекта
        /// </summary>
        /// <param name="objectData"> - данные моделироемого объекта</param>
        public void SetObjectData(IObjectsData objectData)
        {
            ObjectData = objectData;
        }

        #endregion
    }
}
