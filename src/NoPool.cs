/*
 * Keeps pools of instances keyed by prefab name, built from every asset Resources.LoadAll finds in
 * a folder. Init fills three tables with the same keys: the prefab, a list of inactive instances
 * and a list of active ones. GetGameObject moves an instance from the inactive list to the active
 * list, creating one if allowed. Each instance's NoPoolInstance.ReturnToPool brings it back
 * deactivated. Init must run before any lookup, either through Awake when mResourceDir is set or
 * by a direct call.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class NoPool : MonoBehaviour {
	private Hashtable mPrefabsTable;
	private Hashtable mInactiveTable;	
	private Hashtable mActiveTable;
	public string mResourceDir = string.Empty;
	
	private void Awake()
	{
		mPrefabsTable = new Hashtable();
		mActiveTable = new Hashtable();
		mInactiveTable = new Hashtable();
		
		if (mResourceDir != string.Empty)
		{
			Init(mResourceDir);
		}
	}
	
	/// <summary>
	/// The returned object is still inactive, so activating it is the caller's job. A null, empty
	/// or unknown name logs an error and returns null.
	/// </summary>
	public GameObject GetGameObject(string inPrefabName, bool inIsBuildNewOnNull = true)
	{
		if ((inPrefabName == null)|| (inPrefabName == string.Empty) || (!mPrefabsTable.ContainsKey(inPrefabName)))
		{
			if ((inPrefabName == null) || (inPrefabName == string.Empty))
			{
				inPrefabName = "inPrefabNameIsNullOrBlank";
			}
			Debug.LogError("NoPool: no prefab with the name " + inPrefabName + " exists!");
			return null;
		}
		
		GameObject go = null;
		List<NoPoolInstance> inactiveList = mInactiveTable[inPrefabName] as List<NoPoolInstance>;
		UnityEngine.Object prefab = mPrefabsTable[inPrefabName] as UnityEngine.Object;
		
		// The first inactive entry is reused. A newly built instance is put on the inactive list
		// by Instantiate, so both paths then go through MoveToActiveList.
		if (inactiveList.Count > 0)
		{
			go = inactiveList[0].gameObject;
		}
		
		
		if (go == null)
		{
			if (inIsBuildNewOnNull)
			{
				 go = Instantiate(prefab);
			}else
			{
				return null;
			}
		}
		
		
		MoveToActiveList(go.GetComponent<NoPoolInstance>(), inPrefabName);
		
		return go;
	}
	
	/// <summary>
	/// Counts only instances that were handed out and not yet returned; an unknown name gives 0.
	/// </summary>
	public int GetActiveCount(string inPrefabName)
	{
		if (mActiveTable.ContainsKey(inPrefabName))
		{
			List<NoPoolInstance> list = mActiveTable[inPrefabName] as List<NoPoolInstance>;
			return list.Count;
		}
		return 0;
	}
	
	/// <summary>
	/// Indexes follow the order in which instances were handed out, and they shift down as earlier
	/// instances are returned.
	/// </summary>
	public GameObject GetActiveGameObject(int inIndex, string inPrefabName)
	{
		if (mActiveTable.ContainsKey(inPrefabName))
		{
			List<NoPoolInstance> list = mActiveTable[inPrefabName] as List<NoPoolInstance>;
			
			if (inIndex < list.Count)
			{
				return list[inIndex].gameObject;
			}
			else
			{
				return null;
			}
		}
		return null;
	}
	
	public List<string> GetPrefabNames()
	{
		List<string> toReturn = new List<string>();
		
		foreach (DictionaryEntry entry in mPrefabsTable)
		{
			UnityEngine.Object obj = entry.Value as UnityEngine.Object;
			toReturn.Add(obj.name);
		}
		
		return toReturn;
	}
	
	/// <summary>
	/// Hashtable.Add throws on a repeated key, so two loaded assets with the same name, or a second
	/// Init over the same folder, fail here.
	/// </summary>
	public void Init(string inResourceDir)
	{
		UnityEngine.Object[] prefabs = Resources.LoadAll(inResourceDir);
		
		for (int i = 0; i < prefabs.Length; i++)
		{
			mPrefabsTable.Add(prefabs[i].name, prefabs[i]);
			mInactiveTable.Add(prefabs[i].name, new List<NoPoolInstance>());
			mActiveTable.Add(prefabs[i].name, new List<NoPoolInstance>());
		}
		
		// Prefabs that carry NoPoolInstance get mInstanceCount copies built up front; all others
		// are built only on demand.
		for (int i = 0; i < prefabs.Length; i++)
		{
			GameObject go = prefabs[i] as GameObject;
			NoPoolInstance noPoolInstance = go.GetComponent<NoPoolInstance>();
			
			if (noPoolInstance != null)
			{
				for (int j = 0; j < noPoolInstance.mInstanceCount; j++)
				{
					Instantiate(prefabs[i]);
				}
			}
		}
	}

	/// <summary>
	/// Hides Object.Instantiate inside this class. Every instance made here is named after its
	/// prefab, disabled, given a NoPoolInstance if it lacks one, subscribed for return and filed as
	/// inactive.
	/// </summary>
	private GameObject Instantiate(UnityEngine.Object prefab)
	{
		GameObject go = UnityEngine.Object.Instantiate(prefab) as GameObject;
		// Dropping the clone suffix keeps the name equal to the table key.
		go.name = prefab.name;
		go.SetActive(false);
		
		NoPoolInstance noPoolInstance = go.GetComponent<NoPoolInstance>();
		List<NoPoolInstance> inactiveList = mInactiveTable[prefab.name] as List<NoPoolInstance>;
		
		if (noPoolInstance == null)
		{
			noPoolInstance = go.AddComponent<NoPoolInstance>();
		}
		
		noPoolInstance.key = prefab.name;
		noPoolInstance.HandleReturnToPool += new NoPoolInstance.OnObjectString(OnInstanceReturned);
		inactiveList.Add(noPoolInstance);
		
		return go;
	}
	
	private void MoveToActiveList(NoPoolInstance inInstance, string inKey)
	{
		List<NoPoolInstance> inactiveList = mInactiveTable[inKey] as List<NoPoolInstance>;
		List<NoPoolInstance> activeList = mActiveTable[inKey] as List<NoPoolInstance>;
		
		for (int i = 0; i < inactiveList.Count; i++)
		{
			if (inactiveList[i] == inInstance)
			{
				activeList.Add(inactiveList[i]);
				inactiveList.RemoveAt(i);
				break;
			}
		}
	}
	

	
	/// <summary>
	/// An instance that is not in the active list, such as one returned twice, is only deactivated.
	/// </summary>
	private void OnInstanceReturned(NoPoolInstance inInstance, string inKey)
	{
		List<NoPoolInstance> inactiveList = mInactiveTable[inKey] as List<NoPoolInstance>;
		List<NoPoolInstance> activeList = mActiveTable[inKey] as List<NoPoolInstance>;
		
		if (inInstance.gameObject.activeInHierarchy)
		{
			inInstance.gameObject.SetActive(false);
		}
		
		for (int i = 0; i < activeList.Count; i++)
		{
			if (activeList[i] == inInstance)
			{
				inactiveList.Add(activeList[i]);
				activeList.RemoveAt(i);
				break;
			}
		}
	}
}
