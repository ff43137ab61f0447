/*
 * Item type for simple containers that stores the id of the property type shared by every sub-item
 * property. Its id-building and id-parsing methods throw NotImplementedException, so a subclass
 * must override them before CreateOrGetSimpleSubModelItem can work.
 */
using System;
using System.Collections.Generic;
using FenteNor.Cafe.Logging;

namespace FenteNor.Cafe.Model
{
  public class SimpleContainerModelItemType : ModelItemType, ISimpleContainerModelItemType
  {
    #region Fields
    /// <summary>
    /// Null until set; SimpleContainerModelItem reads it to find the template property type for new
    /// sub-item properties.
    /// </summary>
    private string simpleSubModelItemPropertyTypeId;
    #endregion

    #region Constructors
    public SimpleContainerModelItemType(IModelProperty parentProperty, Type nativeType, Type nativeTypeInListMapModelItem)
      : base(parentProperty, nativeType, nativeTypeInListMapModelItem)
    {
    }

    public SimpleContainerModelItemType(Type nativeType, Type nativeTypeInListMapModelItem)
      : base(nativeType, nativeTypeInListMapModelItem)
    {
    }
    #endregion

    #region ISimpleContainerModelItemType Members
    public virtual string SimpleSubModelItemPropertyTypeId 
    {
      get { return this.simpleSubModelItemPropertyTypeId; }
      set { this.simpleSubModelItemPropertyTypeId = value; }
    }

    public virtual string CreateSimpleSubModelItemPropertyId(IList<object> idValues)
    {
      throw new NotImplementedException("CreateSimpleSubModelItemPropertyId not implemented, should be implemented in sub-class.");
    }

    public virtual IList<object> ParseSimpleSubModelItemPropertyId(string propertyId)
    {
      throw new NotImplementedException("ParseSimpleSubModelItemPropertyId not implemented, should be implemented in sub-class.");
    }
    #endregion
  }
}
