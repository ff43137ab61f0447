/*
 * Chooses the XML-backed model type for the creator: SharedLatteModelWinXmlType when IsShared is
 * set, otherwise LatteModelWinXmlType.
 */
using System;
using FenteNor.Cafe.Model;
using FenteNor.Latte.Model.Serialize;

namespace FenteNor.Latte.Model
{
  public class LatteModelWinXmlCreator : LatteModelWinCreator
  {
    public LatteModelWinXmlCreator()
    {
    }

    protected override Type ModelTypeNativeType
    {
      get
      {
        Type modelTypeType = null;
        if (IsShared) 
        {
          modelTypeType = typeof(SharedLatteModelWinXmlType);
        }
        else
        {
          modelTypeType = typeof(LatteModelWinXmlType);
        }
        
        return modelTypeType;
      }
    }
  }
}
