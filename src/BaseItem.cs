/*
 * Base for list items: orders items by ascending getOrder() values, with visibility and order
 * defaulting to true and zero.
 */
using UnityEngine;
using System;

public class BaseItem : MonoBehaviour, IComparable<BaseItem> {
	public string name;
	public string section;
	public ShowHideArea area;

	void Start(){
	}

	void Update(){
	}

	public virtual bool visible(){
		return true;
	}

	public virtual int getOrder(){
		return 0;
	}

	public int CompareTo(BaseItem item){
		return getOrder() - item.getOrder();
	}
}
