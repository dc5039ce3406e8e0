/*
 * Base class for every node in the profile tree: it carries a readonly name and a Hashtable of
 * child nodes keyed by their names. Get, Update and Remove throw when the name is absent, and
 * subclasses expose their children as typed arrays through ToArray.
 */
using System;
using System.Collections;

namespace VELVIVEX.APM.Foundation 
{
	#region PObject : Base of Persistence Objects
	[Serializable()]
	public class PObject
	{
		public readonly string Name;
		protected Hashtable objectList;

		public virtual int Count
		{
			get
			{
				return objectList.Values.Count;
			}
		}

		protected PObject(string name)
		{
			Name=name;
			objectList=new Hashtable();
		}

		public bool Exist(string name)
		{
			return objectList.ContainsKey(name);
		}

		public PObject Get(string name)
		{
			if(!Exist(name))
				throw new ApplicationException("The PObject does not exist - "+name);
			return (PObject)objectList[name];
		}

		/// <summary>
		/// Checking first turns a duplicate into an ApplicationException naming the object, instead
		/// of the ArgumentException Hashtable.Add would throw.
		/// </summary>
		public void Add(PObject pObject)
		{
			if(Exist(pObject.Name))
				throw new ApplicationException("The PObject already exists - "+pObject.Name);
			objectList.Add(pObject.Name,pObject);
		}

		public void Update(PObject pObject)
		{
			if(!Exist(pObject.Name))
				throw new ApplicationException("The PObject does not exist - "+pObject.Name);
			objectList[pObject.Name]=pObject;
		}

		public void Remove(PObject pObject)
		{
			if(!Exist(pObject.Name))
				throw new ApplicationException("The PObject does not exist - "+pObject.Name);
			objectList.Remove(pObject.Name);
		}

		protected Array ToArray(Type type)
		{
			// Creating the array with the given element type lets subclasses cast the result, for
			// example to PFeature[]; element order follows the Hashtable, not insertion.
			Array array=Array.CreateInstance(type,objectList.Values.Count);
			objectList.Values.CopyTo(array,0);
			return array;
		}

		public override string ToString()
		{
			return Name;
		}
	}
	#endregion
}
