using System;

namespace AdColony
{
    /// <summary>
    /// Explicit values with Unknown = 0 make default(AdMetadataEducationLevelType) mean Unknown.
    /// </summary>
    public enum AdMetadataEducationLevelType {
		Unknown = 0,
		GradeSchool = 1,
		SomeHighSchool = 2,
		HighSchool = 3,
		SomeCollege = 4,
		AssociateDegree = 5,
		BachelorDegree = 6,
		GraduateDegree = 7

	}

	/**
	 * AdMetadaGenderType
	 * Specifies a user's gender for reporting purposes
	 */
	public enum AdMetadataGenderType {

		/// <summary>
		/// Unknown = 0, so an unset field defaults to Unknown.
		/// </summary>
		Unknown = 0,
		Male = 1,
		Female = 2
	}

	/**
	 * AdMetadataMaritalStatusType
	 * Specifies a user's marital status for reporting purposes
	 */
	 public enum AdMetadataMaritalStatusType {

		/// <summary>
		/// Unknown = 0, so an unset field defaults to Unknown.
		/// </summary>
		Unknown = 0,
		Single = 1,
		Married = 2
    }
}
