using Geometry;
using Model.Events;
using Model.Interfaces;
using Model.MeshObjects;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Model.IO
{
    /// <summary>
    /// Reads NBLOCK and EBLOCK blocks line by line. Elements look up their nodes in allNodes, so a
    /// node block must come before any element block that uses its nodes.
    /// </summary>
    public class LoadModelFromCDBTextFile : IModelLoader
    {
        #region Fields

        private const string NODE_BLOCK = "NBLOCK";
        private const string ELEMENTS_BLOCK = "EBLOCK";
        /// <summary>
        /// Each element record begins with 11 integer fields, and node numbers start at index 11.
        /// Index 8 holds the node-slot count and index 10 the element number.
        /// </summary>
        private const int OFFSET_TO_READ_NODES = 11;
        /// <summary>
        /// Needs a decimal point and a signed exponent, as in -1.25E+02, so the integer node number
        /// is never taken as a coordinate.
        /// </summary>
        private const string exponentialFloatPattern = @"(-)?\d+\.\d+E(\+|-)\d+";
        private Dictionary<int, Node> allNodes;
        private ModelData model;

        #endregion Fields

        #region Events

        public event Action<object, ILoaderEventArgs> LoadEvent;

        #endregion Events

        #region Methods

        /// <summary>
        /// Чтение данных из этого текстового файла
        /// </summary>
        /// <param name="path">Путь к текстовому файлу</param>
        public IModelData Load(string path)
        {
            // инициализация хранилища узлов, которое будет использоваться для получения объектов узлов по их индексу
            allNodes = new Dictionary<int, Node>();
            
            // создаём объект для записи загружённых данных
            model = new ModelData();

            // провести чтение из файла
            using (var reader = new StreamReader(path))
            {
                // пока не конец файла
                LoadEvent?.Invoke(this, new LoaderEventArgs("Начало загрузки модели"));
                // Headers are split on commas and spaces. The block readers take their counts from
                // these tokens and read the block lines themselves, so the loop resumes after the
                // block.
                while (!reader.EndOfStream)
                {
                    // читаем очередную строку
                    var line = reader.ReadLine();
                    // разбиваем строку на токены
                    var tokens = line
                        .Replace(",", " ") // в строке могут содержаться запятые
                        .Split(' ') // разбиение на токены
                        .Where(x => x.Length > 0) // отбрасываем пустые токены
                        .ToArray(); // получаем массив полученных токенов

                    // если прочитанная строка соответствует началу блока узлов
                    if (line.Contains(NODE_BLOCK))
                    {
                        // ReadNodes is lazy and moves the reader only while the foreach enumerates
                        // it, so it must be fully consumed before the next ReadLine here.
                        LoadEvent?.Invoke(this, new LoaderEventArgs("Начало загрузки узлов"));
                        // читаем узлы
                        foreach (var node in ReadNodes(reader, tokens))
                            model.ObjectData.NodesSet.Add(node.Number, node);
                    }

                    if (line.Contains(ELEMENTS_BLOCK))
                    {
                        LoadEvent?.Invoke(this, new LoaderEventArgs("Начало загрузки элементов"));
                        // пропускаем шапку, состоящую из одной строки
                        ReadElements(reader, tokens);
                    }
                }
            }

            // очищаем хранилище узлов
            allNodes.Clear();

            // возвращаем считанную модель
            return model;
        }

        /// <summary>
        /// Чтение координат узла из строки
        /// </summary>
        /// <param name="line">Прочитанная строка, в которой содержатся координаты узла</param>
        private IEnumerable<float> GetNodeCoordinates(string line)
        {
            // используя регулярные выражения, получаем числа, соответствующие шаблону exponentialFloatPattern
            var matches = Regex.Matches(line, exponentialFloatPattern);
            // Values within 1e-4 of zero become exactly 0 (3.2E-05 gives 0) before narrowing to
            // float.
            foreach (var match in matches)
            {
                // парсим число
                var nodeCoordinate = double.Parse(((Match)match).Value, NumberStyles.Any, CultureInfo.InvariantCulture);
                // если точное равенство не применимо и модуль от разности близок к нулю,
                // сразу приравниваем поле к 0.
                if (Math.Abs(nodeCoordinate) < 1e-4)
                    nodeCoordinate = 0;
                yield return (float)nodeCoordinate;
            }
        }

        /// <summary>
        /// Получение номера узла
        /// </summary>
        /// <param name="line">Прочитанная строка, в которой содержится информация о номере узла</param>
        private int GetNodeNumber(string line)
        {
            // The node number is the first space-separated field, and int.Parse throws if it is
            // not an integer.
            return int.Parse(line.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries).ToList()[0]);
        }
        
        /// <summary>
        /// Чтение узлов из потока
        /// </summary>
        /// <param name="reader">Поток чтения</param>
        /// <param name="tokens">Токены первой строки блока узлов</param>
        private IEnumerable<Node> ReadNodes(StreamReader reader, string[] tokens)
        {
            // пропускаем вторую строку, отвечающую за формат ввода читаемых объектов
            reader.ReadLine();
            // прочитать максимально возможное количество данных в одном узле MaxFieldCount
            int maxFieldsCount = int.Parse(tokens[1]);
            // tokens[3] is the highest node number and tokens[4] the number of node records.
            int nodeCount = int.Parse(tokens[4]);
            // для каждого прочитанного узла
            for (int i = 0; i < nodeCount; ++i)
            {
                // читаем очередной узел, инкрементируем счётчик прочитанных узлов
                var line = reader.ReadLine();
                // получаем его номер
                int number = GetNodeNumber(line);
                // читаем все числа из полученной строки - координаты узла
                var coords = GetNodeCoordinates(line).ToList();
                // Pads with zeros so that coords[0..2] exist. With maxFieldsCount 6 and two
                // matched values, four zeros are added and z is 0.
                if (coords.Count < maxFieldsCount)
                {
                    int toAdd = maxFieldsCount - coords.Count;
                    coords.AddRange(Enumerable.Repeat(0f, toAdd));
                }
                // создаём точку по координатам
                float x = coords[0];
                float y = coords[1];
                float z = coords[2];
                Point3D position = new Point3D(x, y, z);
                
                // добавляем узел в хранилище узлов
                Node node = new Node(number, position);
                // Dictionary.Add throws on a repeated node number.
                allNodes.Add(number, node);
                yield return node;
            }
        }

        /// <summary>
        /// Создаёт элемент по списку его узлов и добавляет его в модель
        /// </summary>
        /// <param name="elementNodes">Массив узлов элемента</param>
        /// <param name="elementNumber">Номер элемента</param>
        private void GetElement(int[] elementNodes, int elementNumber)
        {
            // Throws KeyNotFoundException if an element refers to a node that was not read
            // earlier.
            var nodesSet = elementNodes.Select(i => allNodes[i]).ToArray();
            // The shape depends on the number of distinct nodes, so slots 1,2,3,3,4,4,4,4 make a
            // Tetra.
            switch (elementNodes.Length)
            {
                case 4:
                    model.ObjectData.E3DCollection.Add(ObjType.Элемент3D.ToString(), new Tetra(elementNumber, nodesSet));
                    break;
                case 6:
                    model.ObjectData.E3DCollection.Add(ObjType.Элемент3D.ToString(), new Penta(elementNumber, nodesSet));
                    break;
                case 8:
                    model.ObjectData.E3DCollection.Add(ObjType.Элемент3D.ToString(), new Hexa(elementNumber, nodesSet));
                    break;
                default:
                    throw new Exception($@"Unable to recognize element with {elementNodes.Length} nodes");
            }
        }

        /// <summary>
        /// Чтение элементов из потока
        /// </summary>
        /// <param name="reader">Поток чтения</param>
        /// <param name="tokens">Токены первой строки блока элементов</param>
        private void ReadElements(StreamReader reader, string[] tokens)
        {
            // скипаем лишнюю строку
            reader.ReadLine();
            // получаем количество читаемых полей данных для одного элемента
            int maxFieldsCount = int.Parse(tokens[1]);
            // tokens[1] is the number of fields per record line, and tokens[4] is the number of
            // records.
            int elementsCount = int.Parse(tokens[4]);
            for (int j = 0; j < elementsCount; ++j)
            {
                // сразу читаем массив индексов
                // оффсет, с которым читаются индексы узлов, нам известен - OFFSET_TO_READ_NODES
                var indexList = reader.ReadLine().Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(int.Parse).ToList();

                // девятое поле - количество используемых для определения одного элемента ячеек
                int elementIndicesCount = indexList[8];
                // номер читаемого элемента
                int elementNumber = indexList[10];
                // в случае обнаружения наличия двух строк в конструкции элемента, читаем следующую строку
                if (OFFSET_TO_READ_NODES + elementIndicesCount > maxFieldsCount)
                {
                    // The node list continues on one more line when 11 plus the slot count exceeds
                    // the fields per line. With 19 fields and 20 slots, 31 > 19. Only one extra
                    // line is ever read.
                    var indexList2 = reader.ReadLine().Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(int.Parse).ToList();
                    indexList.AddRange(indexList2);
                }

                var writtenNodeIds = indexList
                    .Skip(OFFSET_TO_READ_NODES)
                    .Distinct() // не все ячейки могут быть заполнены разными узлами, если такое обнаружилось, убираем дубликаты
                    .ToArray();

                GetElement(writtenNodeIds, elementNumber);
            }
        }

        #endregion Methods
    }
}
