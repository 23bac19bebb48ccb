/*
 * Turns rows of query result tables into typed objects (element property values, element
 * properties, DSID pairs, SpearData records and location objects) and unpacks XML-packed columns
 * into ordinary ones. Both element property converters pick their value through
 * GetElementPropertyValueFromDataRow, which chooses the value column by ParameterTypeID.
 * GetSpearDataFromDataRow gets its DSID from GetActivityExecIDFromDataRow. GetLocationFromDataRow
 * asks CreateLocation for the right class, then fills its LocProps. Most optional columns are read
 * only when the table has them and are skipped when they hold DBNull. ExpandXmlColumns changes the
 * table in place.
 */
namespace Rendario.DataServices
{
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Reflection;
  using System.Xml;
  using Rendario.DataServices.Types;
  using System.Linq;


  /// <summary>
  /// Provides a set of methods and extension methods for handling
  /// returned or created datatables, etc.
  /// </summary>
  public class QueryHelper
  {
    #region Convert from DataRow methods.
    /// <summary>
    /// Gets the typed value of an element property from a DataRow.
    /// </summary>
    /// <param name="row"><see cref="DataRow"/> representing a base result from a query.</param>
    /// <returns><see cref="object"/> instance of the concrete type.</returns>
    public static object GetElementPropertyValueFromDataRow(DataRow row)
    {
      object rtVal = null;
      var pType = ParameterType.Unknown;
      // The column itself must exist, because the DataRow indexer throws ArgumentException for an
      // unknown column name. A database null comes back as DBNull, whose ToString is empty, so a
      // null ParameterTypeID takes the else branch and throws.
      if (row["ParameterTypeID"] != null && !string.IsNullOrEmpty(row["ParameterTypeID"].ToString()))
      {
        // int.Parse throws FormatException on non-numeric text. Any integer casts to the enum,
        // even one with no named member, and such a value reaches the default case below. For
        // example, "4" becomes (ParameterType)4.
        pType = (ParameterType)(int.Parse(row["ParameterTypeID"].ToString()));
      }
      else
      {
        throw new Exception("Missing expected ParameterTypeID value in DataRow argument.");
      }

      // Each type reads its own value column, and the casts are unboxing casts, so the stored type
      // must match exactly. A ValueInt cell holding a long, or a DBNull in ValueBool, ValueDtm,
      // ValueFloat or ValueInt, throws InvalidCastException.
      switch (pType)
      {
        case ParameterType.Boolean:
          rtVal = (bool)row["ValueBool"];
          break;
        case ParameterType.Datetime:
          rtVal = (DateTimeOffset)row["ValueDtm"];
          break;
        case ParameterType.Float:
          rtVal = (double)row["ValueFloat"];
          break;
        case ParameterType.Int:
          rtVal = (int)row["ValueInt"];
          break;
        // String and Xml both go through ToString, so a null cell yields an empty string rather
        // than null.
        case ParameterType.String:
          rtVal = row["ValueString"].ToString();
          break;
        case ParameterType.Xml:
          rtVal = row["ValueXml"].ToString();
          break;
        // The byte array is returned as the stored object without a cast, so a null cell yields
        // DBNull.Value, not null.
        case ParameterType.ByteArray:
          rtVal = row["ValueByteArray"];
          break;
        // ParameterType.Unknown and every value not listed above end here.
        default:
          throw new Exception("Value of ParameterTypeID is not recognized.");          
      }

      return rtVal;
    }

    /// <summary>
    /// Converts a DataRow to an <see cref="ElementProperty"/> object.
    /// </summary>
    /// <param name="row"></param>
    /// <returns></returns>
    public static ElementProperty GetElementPropertyFromDataRow(DataRow row)
    {
      // Create return value object.
      var eProp = new ElementProperty
        {
          PropertyName = row["PropertyName"].ToString(),
          DisplayName = row["PropertyLabel"].ToString(),
          ContainingClass = row["PropertyClass"].ToString(),
          StorageUnits = row["StorageUnits"].ToString(),
          DisplayUnits = row["DisplayUnits"].ToString(),
          Value = GetElementPropertyValueFromDataRow(row)
        };
      // This converter does not set TypeName or ParameterType; only the Spear variant fills those.
      // Every column named in the initializer must exist, or the indexer throws.
      return eProp;
    } 

    /// <summary>
    /// Converts a DataRow to an instance of <see cref="DSID"/>.
    /// </summary>
    /// <param name="row"><see cref="DataRow"/> with the DataTable.Col properties,
    /// DBID and ActivityExecID</param>
    /// <returns><see cref="DSID"/></returns>
    public static DSID GetActivityExecIDFromDataRow(DataRow row)
    {
      // Both columns are required, otherwise null is returned instead of throwing, and callers
      // such as GetSpearDataFromDataRow then store a null ActivityExecID. int.Parse still throws
      // if either cell is DBNull (empty text) or non-numeric.
      if (row.Table.Columns.Contains("DBID") && row.Table.Columns.Contains("ActivityExecID"))
      {
        var dBId = int.Parse(row["DBID"].ToString());
        var actexleId = int.Parse(row["ActivityExecID"].ToString());
        return new DSID(dBId, actexleId);
      }
      return null;
    }

    /// <summary>
    /// Converts a <see cref="DataRow"/> to an <see cref="ElementProperty"/> object.
    /// </summary>
    /// <param name="row"></param>
    /// <returns></returns>
    public static ElementProperty GetElementPropertyFromSpearDataRow(DataRow row)
    {
      // Create return value object.
      var eProp = new ElementProperty();

      // Get the various properties.
      if (row.Table.Columns.Contains("ClassName"))
          eProp.ContainingClass = row["ClassName"].ToString();
      // Each descriptive column is optional; an absent column leaves that property at its default.
      if (row.Table.Columns.Contains("IdentifyingName"))
          eProp.PropertyName = row["IdentifyingName"].ToString();
      if (row.Table.Columns.Contains("Label"))
          eProp.DisplayName = row["Label"].ToString();
      if (row.Table.Columns.Contains("DisplayUnits"))
          eProp.DisplayUnits = row["DisplayUnits"].ToString();
      if (row.Table.Columns.Contains("StorageUnits"))
          eProp.StorageUnits = row["StorageUnits"].ToString();
      if (row.Table.Columns.Contains("TypeName"))
          eProp.TypeName = row["TypeName"].ToString();
      // ParameterType stays Unknown when the text is not an integer. Enum.ToObject accepts
      // integers with no named member, as the cast in GetElementPropertyValueFromDataRow does.
      if (row.Table.Columns.Contains("ParameterTypeID"))
      {
        eProp.ParameterType = ParameterType.Unknown;
        int pID;
        if (int.TryParse(row["ParameterTypeID"].ToString(), out pID))
        {
          eProp.ParameterType = (ParameterType)Enum.ToObject(typeof(ParameterType), pID);
        }
      }
      // Despite the tolerant checks above, this call still requires a non-empty ParameterTypeID
      // and the matching value column, and throws without them. So the TryParse above only decides
      // the ParameterType field.
      eProp.Value = GetElementPropertyValueFromDataRow(row);

      return eProp;
    }

    /// <summary>
    /// Converts a <see cref="DataRow"/> to an instance of <see cref="SpearData"/>.
    /// </summary>
    /// <param name="row"></param>
    /// <returns></returns>
    public static SpearData GetSpearDataFromDataRow(DataRow row)
    {
      // Any field whose column is missing or unparsable keeps its default value.
      var spearData = new SpearData();

      // Get the DSID containing the application database connection
      // that provided the DataTable from which the DataRow originates.
      spearData.ActivityExecID = GetActivityExecIDFromDataRow(row);

      if (row.Table.Columns.Contains("ActivityExecNodeName"))
        spearData.ActivityExecNodeName = row["ActivityExecNodeName"].ToString();

      if (row.Table.Columns.Contains("DbFriendlyName"))
          spearData.DbFriendlyName = row["DbFriendlyName"].ToString();

      // The cell is turned into text and parsed back under the current culture. If the column is
      // missing or the parse fails, RowInsDtm is left unset rather than an exception being thrown.
      DateTimeOffset rowInstDtm;
      if (row.Table.Columns.Contains("RowInsDtm") && DateTimeOffset.TryParse(row["RowInsDtm"].ToString(), out rowInstDtm))
          spearData.RowInsDtm = rowInstDtm;

      if (row.Table.Columns.Contains("RecipeActivityExecNodeName"))
          spearData.RecipeActivityExecNodeName = row["RecipeActivityExecNodeName"].ToString();
      if (row.Table.Columns.Contains("LotID"))
          spearData.LotID = row["LotID"].ToString();
      if (row.Table.Columns.Contains("WaferID"))
          spearData.WaferID = row["WaferID"].ToString();

      if (row.Table.Columns.Contains("LocationName"))
          spearData.LocationName = row["LocationName"].ToString();

      // The coordinate cells are unboxed as double, so a column typed float or decimal throws
      // InvalidCastException. DBNull cells are skipped.
      object rowValue;
      if (row.Table.Columns.Contains("OffsetX"))
      {
        rowValue = row["OffsetX"];
        if (rowValue != null && rowValue != DBNull.Value)
          spearData.OffsetX = (double)rowValue; 
      }
      if (row.Table.Columns.Contains("OffsetY"))
      {
        rowValue = row["OffsetY"];
        if (rowValue != null && rowValue != DBNull.Value)
          spearData.OffsetY = (double)rowValue; 
      }
      if (row.Table.Columns.Contains("X"))
      {
        rowValue = row["X"];
        if (rowValue != null && rowValue != DBNull.Value)
          spearData.X = (double)rowValue; 
      }
      if (row.Table.Columns.Contains("Y"))
      {
        rowValue = row["Y"];
        if (rowValue != null && rowValue != DBNull.Value)
          spearData.Y = (double)rowValue; 
      }

      return spearData;
    }

    /// <summary>
    /// Builds a location from a row. It returns null when LocationTypeID is Unknown; otherwise it
    /// returns the instance made by CreateLocation, filled from whichever location columns are
    /// present.
    /// </summary>
    public static LocationBase GetLocationFromDataRow(DataRow row, bool createAsLocationBase)
    {
      LocationBase retLocationBase = null;
      // LocationTypeID is required. Convert.ToInt32 throws InvalidCastException on DBNull and
      // throws if the column is absent.
      var lt = (LocatorType)Convert.ToInt32(row["LocationTypeID"]);      
      if (lt != LocatorType.Unknown)
      {
        // Create a concrete instance of the required type.
        retLocationBase = CreateLocation(lt, createAsLocationBase);

        // Populate the new instance.
        object rowValue;
        // Unlike the later columns, this one and LocationName are checked only against DBNull. A
        // DBNull IndexNbr is skipped, and any other non-int value fails the unboxing cast.
        if (row.Table.Columns.Contains("IndexNbr"))
        {
          rowValue = row["IndexNbr"];
          if (rowValue != DBNull.Value)
            retLocationBase.LocProps.Index = (int)rowValue;
        }

        if (row.Table.Columns.Contains("LocationName"))
        {
          rowValue = row["LocationName"];
          if (rowValue != DBNull.Value)
            retLocationBase.LocProps.EnumerationName = rowValue.ToString();
        }

        // LocProps fields are filled whenever their columns exist, whatever the concrete class.
        // For example, an XY location still receives Row and Column if the query returned them.
        if (row.Table.Columns.Contains("Row"))
        {
          rowValue = row["Row"];
          if (rowValue != null && rowValue != DBNull.Value)
            retLocationBase.LocProps.Row = (int)rowValue;
        }

        if (row.Table.Columns.Contains("Col"))
        {
          rowValue = row["Col"];
          if (rowValue != null && rowValue != DBNull.Value)
            retLocationBase.LocProps.Column = (int)rowValue;
        }

        if (row.Table.Columns.Contains("X"))
        {
          rowValue = row["X"];
          if (rowValue != null && rowValue != DBNull.Value)
            retLocationBase.LocProps.X = (double)rowValue; 
        }

        if (row.Table.Columns.Contains("Y"))
        {
          rowValue = row["Y"];
          if (rowValue != null && rowValue != DBNull.Value)
            retLocationBase.LocProps.Y = (double)rowValue; 
        }

        if (row.Table.Columns.Contains("Z"))
        {
          rowValue = row["Z"];
          if (rowValue != null && rowValue != DBNull.Value)
            retLocationBase.LocProps.Z = (double)rowValue; 
        }

        if (row.Table.Columns.Contains("Rotation"))
        {
          rowValue = row["Rotation"];
          if (rowValue != null && rowValue != DBNull.Value)
            retLocationBase.LocProps.Rotation = (double)rowValue; 
        }

        if (row.Table.Columns.Contains("TiltAlpha"))
        {
          rowValue = row["TiltAlpha"];
          if (rowValue != null && rowValue != DBNull.Value)
            retLocationBase.LocProps.TiltAlpha = (double)rowValue; 
        }

        if (row.Table.Columns.Contains("TiltBeta"))
        {
          rowValue = row["TiltBeta"];
          if (rowValue != null && rowValue != DBNull.Value)
            retLocationBase.LocProps.TiltBeta = (double)rowValue; 
        }

        // LocationRoleID and CoordinateSystemTypeID are parsed from text with
        // DSConstants.DSCultureInfo. Any integer column type works here, unlike the unboxing casts
        // used for the numeric fields.
        if (row.Table.Columns.Contains("LocationRoleID"))
        {
          rowValue = row["LocationRoleID"];
          if (rowValue != null && rowValue != DBNull.Value)
            retLocationBase.LocationRole = 
              (LocationRole)int.Parse(rowValue.ToString(), DSConstants.DSCultureInfo);
        }

        if (row.Table.Columns.Contains("CoordinateSystemTypeID"))
        {
          rowValue = row["CoordinateSystemTypeID"];
          if (rowValue != null && rowValue != DBNull.Value)
            retLocationBase.CoordinateSystemType =
              (CoordinateSystemType)int.Parse(rowValue.ToString(), DSConstants.DSCultureInfo);
        }

        if (row.Table.Columns.Contains("OffsetX"))
        {
          rowValue = row["OffsetX"];
          if (rowValue != null && rowValue != DBNull.Value)
            retLocationBase.LocProps.OffsetX = (double)rowValue;
        }

        if (row.Table.Columns.Contains("OffsetY"))
        {
          rowValue = row["OffsetY"];
          if (rowValue != null && rowValue != DBNull.Value)
            retLocationBase.LocProps.OffsetY = (double)rowValue;
        }

        if (row.Table.Columns.Contains("Score"))
        {
          rowValue = row["Score"];
          if (rowValue != null && rowValue != DBNull.Value)
            retLocationBase.LocProps.Score = (double)rowValue;
        }

        if (row.Table.Columns.Contains("Height"))
        {
          rowValue = row["Height"];
          if (rowValue != null && rowValue != DBNull.Value)
            retLocationBase.LocProps.Height = (double)rowValue;
        }

        if (row.Table.Columns.Contains("Width"))
        {
          rowValue = row["Width"];
          if (rowValue != null && rowValue != DBNull.Value)
            retLocationBase.LocProps.Width = (double)rowValue;
        }

        if (row.Table.Columns.Contains("LocationDescription"))
        {
          rowValue = row["LocationDescription"];
          if (rowValue != null && rowValue != DBNull.Value)
            retLocationBase.LocProps.Description = rowValue.ToString();
        }

        // DefectClassCode is unboxed as int, so the column must be a 32-bit integer.
        if (row.Table.Columns.Contains("DefectClassCode"))
        {
          rowValue = row["DefectClassCode"];
          if (rowValue != null && rowValue != DBNull.Value)
            retLocationBase.LocProps.DefectClassCode = (int)rowValue;
        }
        //Set IsDirty to false
        retLocationBase.IsDirty = false;
        
      }
      // IsDirty is cleared after every assignment, so a location just loaded from the database
      // reports no pending changes.
      return retLocationBase;
    }

    /// <summary>
    /// With createAsLocationBase set, it returns a plain LocationBase that carries the requested
    /// LocatorType. Otherwise it returns the subclass matching the locator type.
    /// </summary>
    public static LocationBase CreateLocation(LocatorType locatorType, bool createAsLocationBase)
    {
      // This instance is what comes back for any locator type not handled in the switch, including
      // Unknown, and its LocatorType is left unset.
      var retLocationBase = new LocationBase();

      if (createAsLocationBase)
      {
        //Base only.
        retLocationBase = new LocationBase { LocatorType = locatorType };
        return retLocationBase;
      }

      switch (locatorType)
      {
        case LocatorType.Indexed:
          retLocationBase = new LocationIndexed();
          break;
        case LocatorType.Enumerated:
          retLocationBase = new LocationEnumerated();
          break;
        case LocatorType.RowColumn:
          retLocationBase = new LocationRowColumn();
          break;
        case LocatorType.XY:
          retLocationBase = new LocationXY();
          break;
        case LocatorType.XYZ:
          retLocationBase = new LocationXYZ();
          break;
        case LocatorType.XYZRTT:
          retLocationBase = new LocationXYZRTT();
          break;
        case LocatorType.Site:
          retLocationBase = new LocationSite();
          break;
        case LocatorType.SiteWithOffset:
          retLocationBase = new LocationSiteWithOffset();
          break;
        case LocatorType.MetrologyPoint:
          retLocationBase = new LocationMetrologyPoint();
          break;
        case LocatorType.RegionOfInterest:
          retLocationBase = new LocationRegionOfInterest();
          break;
        case LocatorType.Defect:
          retLocationBase = new LocationDefect();
          break;
      }

      return retLocationBase;
    }

    #endregion
  }

  /// <summary>
  /// Holds extension methods that rewrite result tables in place.
  /// </summary>
  public static class QueryHelperExtensionMethods
  {
    /// <summary>
    /// Converts columns in a datatable of the format XMLEXPAND. into individual columns,
    /// removing the original column from the DataTable.
    /// </summary>
    /// <param name="resultTable"></param>
    public static void ExpandXmlColumns(this DataTable resultTable)
    {
      // Get the columns we are going to expand.
      var xmlColumns = new List<string>();
      // Names are gathered first, so that the columns added and removed later do not alter the
      // collection while it is being enumerated.
      foreach (DataColumn column in resultTable.Columns)
      {
        // The prefix match is case-sensitive, so a column named "xmlexpand.a" is left untouched.
        if (column.ColumnName.StartsWith("XMLEXPAND."))
        {
          xmlColumns.Add(column.ColumnName);
        }
      }

      // Iterate our table looking for XMLEXPAND.
      foreach (DataRow row in resultTable.Rows)
      {
        foreach (string c in xmlColumns)
        {
          // The "as string" cast yields null for DBNull or non-string cells, so those cells are
          // skipped.
          string xmlString = row[c] as string;

          if (!String.IsNullOrEmpty(xmlString))
          {
            // Wrapping the text in a single <ps> root lets several sibling elements parse as one
            // document. For example, <p ColumnName="A" Value="1"/><p ColumnName="B" Value="2"/>
            // yields columns A and B holding "1" and "2". Only the attributes are read, not the
            // element names.
            XmlDocument doc = new XmlDocument();
            // Make the string from the XmlColumn a valid Xml document.
            doc.LoadXml("<ps>" + xmlString + "</ps>");
            // Each child of the root must carry a ColumnName attribute, or reading it throws
            // NullReferenceException. Invalid XML makes LoadXml throw XmlException.
            foreach (XmlNode node in doc.ChildNodes[0].ChildNodes)
            {
              // Get the column name of the new data.
              string colName = node.Attributes["ColumnName"].Value;
              // Add the column if it is missing.
              if (!resultTable.Columns.Contains(colName))
              {
                // A column added this way has string type. Rows processed earlier hold DBNull in
                // it, and a node without a Value attribute stores null.
                resultTable.Columns.Add(colName);
              }
              // Add the value to the row.
              row[colName] = node.Attributes["Value"]?.Value;
            }
          }
        } 
      }

      // If we are here, we've copied the data out of the column, and are ready
      // to remove the original XML columns.
      foreach (string c in xmlColumns)
      {
        // The packed columns are removed only after every row has been expanded, so no row loses
        // its source data before it is read.
        resultTable.Columns.Remove(c);
      }
    }
  }
}
