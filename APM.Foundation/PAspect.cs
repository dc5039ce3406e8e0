/*
 * Models the lower part of a profile tree: an aspect belongs to an adapter and holds named
 * features plus a separate name-keyed table of actions, and each feature holds named properties.
 * Each child keeps a readonly link to the parent given to its constructor, but constructing a
 * child does not add it to that parent, so callers must still call Add.
 */
using System;
using System.Collections;

namespace VELVIVEX.APM.Foundation 
{
	#region PAspect : Aspect Persistence
	[Serializable()]
	public sealed class PAspect : PObject
	{
		private readonly PAdapter pAdapter;
		/// <summary>
		/// Actions live in their own table because PAction is not a PObject; keys are PAction.Name,
		/// so two actions with the same name cannot coexist.
		/// </summary>
		private Hashtable actionList;

		public PAdapter Adapter
		{
			get
			{
				return pAdapter;
			}
		}

		public PFeature[] Features
		{
			get
			{
				// The cast holds only while every child added through the inherited Add is a
				// PFeature, since Add accepts any PObject.
				return (PFeature[])ToArray(typeof(PFeature));
			}
		}

		public PAction[] Actions
		{
			get
			{
				PAction[] actions=new PAction[actionList.Values.Count];
				actionList.Values.CopyTo(actions,0);
				return actions;
			}
		}

		public override int Count
		{
			get
			{
				// Counts features and actions together: 2 features plus 3 actions gives 5, while
				// Features.Length gives 2.
				return objectList.Values.Count+actionList.Values.Count;
			}
		}

		public PAspect(string name,PAdapter adapter):base(name)
		{
			pAdapter=adapter;
			actionList=new Hashtable();
		}

		public bool ActionExist(string actionName)
		{
			return actionList.ContainsKey(actionName);
		}

		public PAction GetAction(string actionName)
		{
			if(!ActionExist(actionName))
				throw new ApplicationException("The action does not exist - "+actionName);
			return (PAction)actionList[actionName];
		}

		public void AddAction(PAction paction)
		{
			if(ActionExist(paction.Name))
				throw new ApplicationException("The action already exists - "+paction.Name);
			actionList.Add(paction.Name,paction);
		}

		public void UpdateAction(PAction paction)
		{
			if(!ActionExist(paction.Name))
				throw new ApplicationException("The action does not exist - "+paction.Name);
			actionList[paction.Name]=paction;
		}

		public void RemoveAction(PAction paction)
		{
			if(!ActionExist(paction.Name))
				throw new ApplicationException("The action does not exist - "+paction.Name);
			actionList.Remove(paction.Name);
		}
	}
	#endregion

	#region PFeature : Feature Persistence
	[Serializable()]
	public sealed class PFeature : PObject
	{
		private readonly PAspect pAspect;

		public PAspect Aspect
		{
			get
			{
				return pAspect;
			}
		}

		public PProperty[] Properties
		{
			get
			{
				return (PProperty[])ToArray(typeof(PProperty));
			}
		}

		public PFeature(string name,PAspect aspect):base(name)
		{
			pAspect=aspect;
		}
	}
	#endregion

	#region PProperty : Property Persistence
	[Serializable()]
	public sealed class PProperty : PObject
	{
		private readonly PFeature pFeature;
		public string PropertyValue;

		public PFeature Feature
		{
			get
			{
				return pFeature;
			}
		}

		public PProperty(string name,string propertyValue,PFeature feature):base(name)
		{
			PropertyValue=propertyValue;
			pFeature=feature;
		}
	}
	#endregion
}
