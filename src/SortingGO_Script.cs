using UnityEngine;
using System.Collections.Generic;//added for list

[System.Serializable]
public class SortingGO_Script : MonoBehaviour
{
	/// <summary>
	/// Sorts the passed array in place in ascending order, so the caller's array is reordered.
	/// Every name must parse as an int, or int.Parse throws.
	/// </summary>
	public static GameObject[] SortArray(GameObject[] arrToSort)
	{
		GameObject[] arr = arrToSort;
		
		for (var i = 0; i < arr.Length; i++) 
		{
			for (var j = i + 1; j < arr.Length; j++) 
			{
				if (int.Parse(arr[i].gameObject.name.ToString())>int.Parse(arr[j].gameObject.name.ToString())) 
				{
					var temp = arr[i];
					arr[i] = arr[j];
					arr[j] = temp;
				}
			}
		}
		return arr;
	}

	public virtual void  Main ()
	{

	}

}
