/*
 * Plain record of an element's ID, name and appearing level.
 */
using UnityEngine;

public class ElementList
{
    public int element_ID; 
	public string element_Name; 
	public int appear_Level; 
}
