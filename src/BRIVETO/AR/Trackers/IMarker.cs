/*
 * A tracked marker: pattern file, id, width, detection flag, model-view matrix and owning
 * GameObject.
 */
using UnityEngine;

namespace BRIVETO.AR.Trackers
{
	public interface IMarker
	{
		string PatternFile { get; set; }
		int Id { get; set; }
		bool IsDetected { get; set; }
		float Width { get; set; }
		Matrix4x4 ModelViewMatrix { get; set; }
		GameObject gameObject { get; }
	}
}
