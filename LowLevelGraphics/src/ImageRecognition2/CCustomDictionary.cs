using System;
using System.Collections.Generic;
using System.Collections;

namespace ImageRecognition2
{
  /// <summary>
  /// Generic Exception throw in clone mode if colletion is not completely cloned
  /// </summary>
  public class CCustomDictionaryCloneException :Exception
  {
    /// <summary>
    /// These hold the key being cloned and its original value list.
    /// </summary>
    public object ObjectValue{ get{return m_oObjectValue;} }
    public  object ObjectKey  { get{return m_oObjectKey;} } 
    private object m_oObjectValue = null;
    private object m_oObjectKey   = null;

    public CCustomDictionaryCloneException()
    {
    }

    public CCustomDictionaryCloneException( object _oKey, object _oValue )
    {
      m_oObjectKey   = _oKey;
      m_oObjectValue = _oValue;
    }
  }
    /// <summary>
    /// Generic Multi Key Dictionary
    /// </summary>
    /// <typeparam name="K">key type</typeparam>
    /// <typeparam name="T">value type</typeparam>
    [Serializable]
  public class CCustomDictionary<K,T> : Dictionary<K,List<T>>, ICloneable
  {
    /// <summary>
    /// Values under a key keep their insertion order, and duplicates are kept. The list is changed
    /// in place, so the reassignment stores the same reference.
    /// </summary>
    public virtual void Add( K _k, T _t)
    {
        if ( base.ContainsKey( _k) == true)
        {
          List<T> o = base[_k];
          o.Add(_t);
          base[_k] = o;
        }
        else
        {
          List <T> o = new List<T>();
          o.Add( _t);
          base.Add(_k,o);
        }
    }

    /// <summary>
    /// The default equality comparer for T is used. A missing key returns false rather than
    /// throwing.
    /// </summary>
    public virtual bool ContainsObject( K _k, T _t)
    {
      if ( base.ContainsKey( _k ) == true )
      {
        return base[_k].Contains( _t );
      }
      else return false;
    }

    /// <summary>
    /// A missing key throws KeyNotFoundException. A key whose list becomes empty stays in the
    /// dictionary.
    /// </summary>
    public virtual void Remove( K _k, int _nIndex)
    {
      List<T> list = base[_k];
      list.RemoveAt( _nIndex );
      base[_k] = list;
    }

    public virtual void Remove( K _k, int _nRangeStart, int _nRangeEnd )
    {
      List<T> list = base[_k];
      // The end index is exclusive, so start 1 and end 3 remove the items at indices 1 and 2.
      list.RemoveRange( _nRangeStart, _nRangeEnd - _nRangeStart );
      base[_k] = list;
    }
    /// <summary>
    /// Indexer
    /// </summary>
    /// <param name="_k"></param>
    /// <param name="_nIndex"></param>
    /// <returns></returns>
    public T this[ K _k, int _nIndex]
    {
      get
      {
        // A missing key throws KeyNotFoundException, and a bad index throws
        // ArgumentOutOfRangeException.
        List<T> t = base[_k];
        return t[_nIndex];
      }
    }
    /// <summary>
    /// Indexer
    /// </summary>
    /// <param name="_k"></param>
    /// <param name="_nStartIndex"></param>
    /// <param name="_nCount"></param>
    /// <returns></returns>
    public virtual List<T> this [K _k, int _nStartIndex, int _nCount]
    {
      get { return base[_k].GetRange( _nStartIndex , _nCount );  }
    }

    public virtual int ObjectCount( K _k )
    {
      return base[_k].Count;
    }
    /// <summary>
    /// Clone Mode to indicate wether it shoud throw exceptions
    /// 
    /// use these exceptions to detect wether u need a deep clone for your objects
    /// they are thrown if an _k or _v class is not cloned completely
    /// </summary>
    public bool ThrowCloneModeException
    {
      get { return m_bThrowCloneModeException;   }
      set { m_bThrowCloneModeException = value;       }
    }
    /// <summary>
    /// By default, Clone throws when a value is not ICloneable instead of leaving it out.
    /// </summary>
    private bool m_bThrowCloneModeException = true;

    #region object members
    public override bool Equals(object obj)
    {
      return base.Equals(obj);
    }

    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    public override void  GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
        base.GetObjectData(info, context);
    }

    public override void OnDeserialization(object sender)
    {
      base.OnDeserialization(sender);
    }

    public override string ToString()
    {
      return base.ToString();
    }
    #endregion

    #region ICloneable
    /// <summary>
    /// requires K and T to implemnt ICloneable too, otherwise it performs a shallow clone
    /// </summary>
    /// <returns></returns>
    public virtual object Clone()
    {
      CCustomDictionary<K,T> clonedList = new CCustomDictionary<K, T>();
      clonedList.m_bThrowCloneModeException = m_bThrowCloneModeException;
      int nKeysDone = 0;

      //enumerate all elements in the object
      System.Collections.IEnumerator oIterator =  ( System.Collections.IEnumerator ) this.GetEnumerator();
      while ( oIterator.MoveNext() )
      {
        KeyValuePair<K,List<T>> oPair = ( KeyValuePair<K,List<T>> ) oIterator.Current;
        List<T> T_List = oPair.Value;
        // Each key gets a new list, so the clone never shares value lists with this dictionary.
        List<T> clonedT_List = new List<T>(); // clone object only once

        //clone each object in the enumeration
        foreach ( T oValue in T_List )
        {
          Object oObj = oValue;
          //clone only possible is object implements ICloneable
          if ( oObj is  ICloneable )
          {
             clonedT_List.Add( (T) ((ICloneable) oObj).Clone()  );
          }
        }
        // When the flag is set, a key with any value that is not ICloneable raises the exception
        // with that key and its original list. When it is not set, those values are left out.
        if ( m_bThrowCloneModeException == true )
          if ( clonedT_List.Count != T_List.Count ) //not all elements have been cloned!
            throw new CCustomDictionaryCloneException( oPair.Key, oPair.Value ); 

        //add each cloned object to duplicated enumeration
        foreach ( T oObj in clonedT_List )
        {
          Object oObj2 = oObj;
          // The key is always cast to ICloneable, so K must implement it whether or not the flag
          // is set. Keys like int throw InvalidCastException here.
          clonedList.Add( (K) ((ICloneable) oPair.Key).Clone(), (T) oObj2  ) ;
        }
        if ( T_List.Count == 0 )
          clonedList[ (K) ((ICloneable) oPair.Key).Clone() ] = clonedT_List;
        nKeysDone++;

        if ( m_bThrowCloneModeException == true )
          if ( clonedList.Keys.Count != nKeysDone ) //not all elements have been cloned!
            throw new CCustomDictionaryCloneException( oPair.Key, oPair.Value ); 
      }
      //return duplicated enumeration
      return clonedList;
    }
    #endregion
  }
}
