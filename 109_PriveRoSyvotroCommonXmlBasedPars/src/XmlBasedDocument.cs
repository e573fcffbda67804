using System;
using System.Drawing;
using System.Globalization;
using System.IO;
namespace PriveRo.Syvotro.Common.XmlBasedParser
{
	/// <summary>
	/// Класс для работы на основе xml документов.
	/// Сохранение документов не поддерживается, 
	/// т.к. формат документов для каждого формата различен.
	/// </summary>
    public class XmlBasedDocument
    {
		private const string xmlHeader = @"<?xml version=""1.0"" encoding=""UTF-8""?>";
		/// <summary>
		/// en-US formatting writes numbers with a period as the decimal point, the same form
		/// GetCoordinate parses.
		/// </summary>
		protected NumberFormatInfo formatInfo;
		protected XmlBasedObjectCollection objectsCollection;
		protected DocumentExtent extent;
		protected Stream inputStream;
		protected int mapCount;
		protected int epgsId;

		public int EpgsId { get { return epgsId; } }
		public DocumentExtent Extent { get { return extent; } }
		public XmlBasedObjectCollection Collection { get { return objectsCollection; } }
		public int MapCount { get { return mapCount; } }
		public XmlBasedDocument()
        {
			// -1 marks the id as not set.
			epgsId = -1;//default
			extent = new DocumentExtent();
			objectsCollection = new XmlBasedObjectCollection();
			System.Globalization.CultureInfo Provider = new System.Globalization.CultureInfo("en-US", false);
			formatInfo = Provider.NumberFormat;
		}
		
        /// <summary>
        /// Унифицированный метод загрузки документов
        /// </summary>
        /// <param name="stream">Поток с содержанием документа</param>
		public virtual void LoadDocument(Stream stream)
        {
			// Only stores the stream. Reading it is left to overrides, which can use inputStream.
			inputStream = stream;
        }

        /// <summary>
        /// Метод, предоставляющий шаблон организации разбора 
        /// различных форматов основанных на документах
        /// Метод не предназначен для вкладывания логики. 
        /// Для этого большинство методов обладают атрибутом virtual.
        /// </summary>
        public virtual bool GetBasicInformation(Stream stream, ref int mapcount, ref ObjectType mapType, DocumentExtent docExtent, ref int objectCount, SemanticEntryCollection semantic)
        {
			// The base implementation always returns false, so callers get false unless a derived
			// class overrides it.
			return false;
        }
        /// <summary>
        /// Этот метод используется для получения номера карты, 
        /// ее границ, типа и количества объектов.но!!! без 
        /// создания семантики и объектов синглтона
        /// </summary>
        /// <param name="stream">Входной поток</param>
        public virtual void GetBasicInformation(Stream stream)
        {
			
        }

        /// <summary>
        /// Метод задает объектам стили из набора
        /// </summary>
		public virtual void SetStyles(int size, int contourWidth, ObjectStyleType style_type, int alpha, Color fillColor, Color contourColor)
		{
		
			// Each object gets its own new style instance.
			foreach (XmlBasedObject xmlBaseObject in objectsCollection)
			{
				xmlBaseObject.Style = new XmlBaseObjectStyle(size, contourWidth, style_type, alpha, fillColor, contourColor);
			}
		}

		/// <summary>
		/// Метод задает объектам один и тот же стиль
		/// </summary>
		public virtual void SetStyles(XmlBaseObjectStyle style)
		{
		
			// All objects share this one instance. Because the style has no setters, no object can
			// change it for the others.
			foreach (XmlBasedObject xmlBaseObject in objectsCollection)
			{
				xmlBaseObject.Style = style;
			}
		}
		/// <summary>
		/// Метода задает объектам стандартный стиль
		/// </summary>
		public virtual void SetDefaultStyles()
		{
		
			foreach (XmlBasedObject xmlBaseObject in objectsCollection)
			{
				xmlBaseObject.Style = XmlBaseObjectStyle.GetDefaultStyle();
			}
		}
		/// <summary>
		/// Метод задает тип элемента семантики.
		/// Тип необходим для установки баз данных.
		/// </summary>
		/// <param name="entryName">Имя сематнического элемента</param>
		/// <param name="type">Тип задаваемый сматическому элементу</param>
		public void DefineSemanticTypes(string entryName, Type type)
		{
			// Sets the type on every entry with that name, including repeated names within one
			// object. GetEntriesByName, by contrast, takes only the first match.
			foreach (XmlBasedObject xmlObj in objectsCollection)
			{
				foreach (SemanticEntry entry in xmlObj.SemanticCollection)
				{
					if (entry.EntryName == entryName)
					{
						entry.EntryType = type;
					}
 				}
			}
		}

		/// <summary>
		/// Produces "x,y" or "x,y,z", the form GetCoordinate parses.
		/// </summary>
		private string CoordinateToXml(XmlBasedCoordinate coor, bool withZ)
		{
			string result;

			result = coor.X.ToString(formatInfo) + ","
								  + coor.Y.ToString(formatInfo);
			if (withZ == true)
				result = result + "," + coor.Z.ToString(formatInfo);

			return result;
		}

		/// <summary>
		/// Returns the type of the first object with this map id, without looking at later objects
		/// of the same map. Returns Unknown when nothing matches or the collection is empty.
		/// </summary>
		public ObjectType GetMapType(int mapID)
        {
			XmlBasedObject obj=null;
			for (int i = 0; i < objectsCollection.Count;i++)
            {
				if (objectsCollection[i].MapId == mapID)
				{
					obj = objectsCollection[i];
					break;
				}
            }
			if (obj != null)
				return obj.Type;
			return ObjectType.Unknown;
        }

        /// <summary>
        /// Количество объектов определенного типа
        /// </summary>
        /// <param name="type">Тип объекта</param>
        /// <returns>количество объектов данного типа</returns>
		public int CountObjects(ObjectType type)
		{
			int count = 0;
			foreach (XmlBasedObject obj in objectsCollection)
			{
				if (obj.Type == type)
					count++;
			}
			return count;
		}

        /// <summary>
        /// Количество объектов из определенной карты
        /// </summary>
		public int CountObjects(int mapID)
		{
			int count = 0;
			foreach (XmlBasedObject obj in objectsCollection)
			{
				if (obj.MapId == mapID)
					count++;
			}
			return count;
		}

        /// <summary>
        /// Метод для получения набора объектов семантики по названию элемента семантики
        /// </summary>
        /// <param name="name">Название семантического элемента</param>
        /// <returns>Коллекция с семантическими элементами</returns>
		public SemanticEntryCollection GetEntriesByName(string name)
		{
			// Adds at most one entry per object, the first with that name, and objects without it
			// add nothing. Positions in the result therefore do not line up with
			// objectsCollection. The entries are the objects' own instances, not copies.
			SemanticEntryCollection entryCollection = new SemanticEntryCollection();
			foreach (XmlBasedObject obj in objectsCollection)
			{
				SemanticEntry entryTmp = null;
				foreach (SemanticEntry entry in obj.SemanticCollection)
				{
					if (entry.EntryName == name)
					{
						entryTmp = entry;
						break;
					}
				}
				if (entryTmp != null)
				{
					entryCollection.Add(entryTmp);
				}
			}
			return entryCollection;
		}
	}
}
