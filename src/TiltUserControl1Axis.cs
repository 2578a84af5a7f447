/*
 * A component with no members of its own.
 */
using UnityEngine;

namespace Pribetor.WW {
    public class TiltUserControl1Axis : MonoBehaviour {
    }
}
