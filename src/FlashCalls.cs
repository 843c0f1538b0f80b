/*
 * Two plain payloads; HudManager sends FlashPointCall with whole distance as points.
 */
using UnityEngine;


[NotRenamed]
public class FlashObject {
	[NotRenamed]
	public string Msg;
}

[NotRenamed]
public class FlashPointCall {
	[NotRenamed]
	public int Point;
}
