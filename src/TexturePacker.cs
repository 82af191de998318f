/*
 * A MonoBehaviour with only an empty constructor; it holds no state or behaviour.
 */
using UnityEngine;

namespace VELVADOR
{
    public class TexturePacker : MonoBehaviour
    {
	    public TexturePacker()
	    {
		    
	    }
    }
}
