/*
 * Loads sprites from Resources by path and returns a request holding the result.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ImageRequest{
	public string src;
	public bool isDone;
	public Sprite sprite;
}


public class ImageRequestManager : MonoBehaviour {
	public static ImageRequestManager instance;

	Queue<ImageRequest> list = new Queue<ImageRequest>();
	public int delay = 5;

	int t;

	void Awake(){
		instance = this;
	}

	void Update () {
		t ++;
		// Batch size grows with the queue: 20 waiting requests give 3 per batch.
		int n = (list.Count / 8) + 1;
		// A batch runs only after more than delay frames since the last one.
		if(t > delay){
			for(int i = 0; i < n && list.Count > 0; i ++){
				ImageRequest r = list.Dequeue();
				r.sprite = Resources.Load<Sprite>(r.src);
				r.isDone = true;
				t = 0;
			}
		}
	}

	public ImageRequest Load(string src){
		ImageRequest r = new ImageRequest();
		r.src = src;
		// With nothing queued, the counter is set to delay so the next frame's Update is already
		// due.
		if(list.Count == 0) t = delay;
		// The sprite is loaded synchronously here, so the request is done on return.
		r.sprite = Resources.Load<Sprite>(r.src);
		r.isDone = true;
		return r;
	}
}
