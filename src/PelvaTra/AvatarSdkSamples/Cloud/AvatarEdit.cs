/*
 * Holds references to two UI input fields for name and description.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PelvaTra.AvatarSdkSamples.Cloud
{
	public class AvatarEdit : MonoBehaviour
	{

		// References to UI fields
		public InputField nameField;
		public InputField descriptionField;
	}
}
