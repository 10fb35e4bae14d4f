/*
 * Sorts GameObjects in place in ascending order of their names parsed as integers, then returns
 * the same array.
 */
using UnityEngine;
using System.Collections.Generic;//added for list

[System.Serializable]
public class SortingGO_Script : MonoBehaviour
{
	public static GameObject[] SortArray(GameObject[] arrToSort)
	{
		for (var i = 0; i < arrToSort.Length; i++) 
		{
			for (var j = i + 1; j < arrToSort.Length; j++) 
			{
				// Names 3, 1, 2 end as 1, 2, 3.
				if (int.Parse(arrToSort[i].gameObject.name.ToString())>int.Parse(arrToSort[j].gameObject.name.ToString())) 
				{
					var temp = arrToSort[i];
					arrToSort[i] = arrToSort[j];
					arrToSort[j] = temp;
				}
			}
		}
		return arrToSort;
	}

}
