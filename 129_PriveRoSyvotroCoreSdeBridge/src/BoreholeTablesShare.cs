/*
 * Describes borehole tables and the parent–child links between them as data-contract types, so
 * that only the fields marked DataMember are serialized. BoreholeTableInfo pairs a caption and a
 * table kind with a list of field descriptions. BoreholeTablesRelation names its two tables by
 * string only.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using static PriveRo.Syvotro.Core.SdeBridge.SystemNet;

 
namespace PriveRo.Syvotro.Core.SdeBridge
{
  // Информация о Borehole таблице
  [DataContract]
  public class BoreholeTableInfo
  {
    public BoreholeTableInfo (string tableCaption, BoreholeTableKind tableKind, List<FieldDescriptionInfo> tableFDL)
    {
      TableCaption = tableCaption;
      TableKind = tableKind;
      // The caller's list is stored by reference, so later changes to that list show up in this
      // object.
      TableFDL = tableFDL;
    }

    public BoreholeTableInfo ()
    {
      // DataContractSerializer does not run constructors when it deserializes, so these defaults
      // apply only to objects built in code.
      TableCaption = String.Empty;
      TableKind = BoreholeTableKind.BTK_Null;
      // With no field list, code that reads TableFDL must check it for null before iterating.
      TableFDL = null;
    }

    // Имя таблицы
    [DataMember] public String TableCaption;

    // Тип таблицы
    [DataMember] public BoreholeTableKind TableKind;

    // Описание полей таблицы
    [DataMember] public List<FieldDescriptionInfo> TableFDL;
  }

  // Отношения между таблицами
  [DataContract]
  public class BoreholeTablesRelation
  {
    // Конструктор
    public BoreholeTablesRelation (String parentTable, String childTable)
    {
      ParentTable = parentTable;
      ChildTable = childTable;
    }

    // Конструктор по умолчанию
    public BoreholeTablesRelation ()
    {
      ParentTable = String.Empty;
      ChildTable = String.Empty;
    }

    // Имя родительской таблицы
    [DataMember] public String ParentTable;

    // Имя дочерней таблицы
    [DataMember] public String ChildTable;
  }
} 
