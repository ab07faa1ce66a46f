using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Analytics.TutorialManagerRuntime
{

	[Serializable]
	public class Entity
	{
		public string id;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="entityId">Identifier String</param>
		public Entity (string entityId)
		{
			id = entityId;
		}
	}

	[Serializable]
	public class TutorialEntity: Entity
	{
		public bool isActive;
		public List<string> steps = new List<string> ();

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="entityId">Identifier String</param>
		/// <param name="startActive">Tutorial Active State</param>
		public TutorialEntity (string entityId, bool startActive = true): base (entityId)
		{
			isActive = startActive;
		}
	}

	[Serializable]
	public class StepEntity: Entity
	{
		public bool isActive;
		public Messaging messaging = new Messaging ();

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="entityId">Identifier String</param>
		/// <param name="startActive">Step Active State</param>
		public StepEntity (string entityId, bool startActive = true): base (entityId)
		{
			isActive = startActive;
		}


	}

	[Serializable]
	public class Messaging
	{
		public bool isActive;
		public List<string> content = new List<string> ();
	}

	[Serializable]
	public class ContentEntity: Entity
	{
		public string type;
		/// <summary>
		/// Private and without SerializeField, so Unity serialization keeps neither field; only id
		/// and type are stored.
		/// </summary>
		private string m_Text;
		private string m_ViolationText;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="entityId">Identifier String</param>
		/// <param name="contentType">Content Type</param>
		/// <param name="contentText">Text Content</param>
		public ContentEntity (string entityId, string contentType, string contentText): base (entityId)
		{
			type = contentType;
			// Assigned through the setter so the 1024-character cap also applies at construction.
			text = contentText;
		}

		/// <summary>
		/// text getter/setter
		/// </summary>
		/// <value>text content plus violations</value>
		public string text
		{
			get
			{ 
				return m_Text;
			}
			set
			{
				string _s = value;
				// Over 1024 characters, text keeps the first 1024 and violationText the whole
				// value, so 1500 in gives 1024 and 1500. A null value throws on Length.
				if (_s.Length > 1024)
				{
					this.m_ViolationText = value;
					this.m_Text = _s.Substring (0, 1024);
					Debug.LogWarning ("Your text is too long. Tutorial Manager text values may not exceed 1024 characters.");
				}
				else
				{
					this.m_Text = value;
					// Cleared on valid input, so violationText reflects only the latest
					// assignment.
					this.m_ViolationText = null;
				}
			}
		}

		/// <summary>
		/// Violations if any.
		/// </summary>
		/// <value>Text violations</value>
		public string violationText
		{
			get	{ return this.m_ViolationText;}
		}
	
	}

}
