using UnityEngine;

/// <summary>
/// Keeps text together with form strings, and splits words on the characters in separators.
/// </summary>
class ArabicText : MonoBehaviour
{
	#region Member Fields
	private string 	text 	= null;
	private string	init 	= null;
	private string	mid 	= null;
	private string	last 	= null;
    private string	alefs   = null;
    private string	las     = null;
    /// <summary>
    /// By default only a space separates words.
    /// </summary>
    public string separators = " ";
	#endregion

	public void Refix()
	{
	}

	public void Start()
    {
    }
}
