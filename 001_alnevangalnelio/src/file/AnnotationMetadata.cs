using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.file
{
	/// <summary>
	/// Holds metadata associated with an instance of markup.
	/// </summary>
	public class AnnotationMetadata
	{
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the AnnotationMetadata class.
		/// </summary>
		public AnnotationMetadata()
		{
			_annotations = new Dictionary<string, Annotation>();
			_removedAnnotations = new Dictionary<string, Annotation>();
		}

		/// <summary>
		/// Constructor that copies from another AnnotationMetadata.
		/// </summary>
		/// <param name="annotationMetadata">The annotaiton to copy</param>
		public AnnotationMetadata( AnnotationMetadata annotationMetadata ) : this()
		{
			// this() runs first, so both dictionaries exist before the copy adds to them.
			TimeStamp = annotationMetadata.TimeStamp;
			if ( annotationMetadata.Annotations != null && ( annotationMetadata.Annotations.Any() || annotationMetadata.RemovedAnnotations.Any() ) )
			{
				foreach (KeyValuePair<string, Annotation> annotationPair in annotationMetadata.Annotations)
				{
					// Each entry goes through the Annotation copy constructor, so changing an
					// annotation in the copy leaves the source untouched; keys are kept as they
					// are.
					Annotation newAnnotation = new Annotation( annotationPair.Value );
					Annotations.Add( annotationPair.Key, newAnnotation );
				}
				foreach (KeyValuePair<string, Annotation> annotationPair in annotationMetadata.RemovedAnnotations)
				{
					Annotation newAnnotation = new Annotation( annotationPair.Value );
					RemovedAnnotations.Add( annotationPair.Key, newAnnotation );
				}
			}
		}
		#endregion

		#region Members
		/// <summary>
		/// Gets or sets the time stamp.
		/// </summary>
		public DateTime TimeStamp
		{
			get
			{
				return _timeStamp;
			}
			set
			{
				_timeStamp = value;
			}
		}

		/// <summary>
		/// Gets the annotations.
		/// </summary>
		public Dictionary<string, Annotation> Annotations
		{
			// There is no setter: the dictionaries are created once in the constructor and only
			// their contents change.
			get
			{
				return _annotations;
			}
		}

		/// <summary>
		/// Gets the removed annotations.
		/// </summary>
		public Dictionary<string, Annotation> RemovedAnnotations
		{
			get
			{
				return _removedAnnotations;
			}
		}
		#endregion

		#region Members
		private DateTime _timeStamp;
		private Dictionary<string, Annotation> _annotations;
		private Dictionary<string, Annotation> _removedAnnotations;
		#endregion
	}
}
