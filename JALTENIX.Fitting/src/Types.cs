using System;

using JALTENIX.App.Customization;
namespace JALTENIX.Fitting
{
	/// <summary>
	/// Side of currently active instrument
	/// </summary>
	public enum TActiveInstrumentSide
	{
		Left,

		Right,

		/// <summary>
		/// Binaural means both instruments are active together, beside the single-sided values.
		/// </summary>
		Binaural
	};

	/// <summary>
	/// current fitting side
	/// </summary>
	public enum TFittingSide
	{
		/// <summary>
		/// Unlike TActiveInstrumentSide, this has no binaural value; a fitting side is always one
		/// ear.
		/// </summary>
		Left,

		Right
	}

	
	/// <summary>
	/// Type of chart
	/// </summary>
	public enum TFittingChartType
	{

		Audiogram,

		TwoCCCoupler,

		OpenEarCoupler,

		IOCurves
	}

	/// <summary>
	/// Type of memory linking
	/// </summary>
	public enum TMemoryLinking
	{
		/// <summary>
		/// None means the memories are not linked. Left and Right name the side the link is taken
		/// from.
		/// </summary>
		None,
		Left,
		Right
	}
	/// <summary>
	/// This enum class type is used in the Fitting software to indicate
	/// the available categories in which the solutions are divided. These categories will be
	/// displaying in their own tab in the upper right hand side of the screen.
	/// </summary>
	public enum TFittingSolutionCategoryType
	{
		/// <summary>
		/// Each value gets its own solution tab, so adding a value adds a tab.
		/// </summary>
		Feedback,
		SoundQuality,
		Loudness,
		OwnVoice,
		Speech,
		Other
	}
	/// <summary>
	/// This enum class type is used in the Fitting software to indicate
	/// the adjustments done for a given solution.
	/// </summary>
	public enum TSolutionAdjustmentType
	{
		/// <summary>
		/// UndoStep reverses a step that ApplyStep made earlier for the same solution.
		/// </summary>
		ApplyStep,
		UndoStep
	}

	/// <summary>
	/// This enum class type is used in the software to indicate the operations done on a parameter.
	/// If the operation is the same for all parameters then this operation should be implemented
	/// at the Driver level.
	/// Set - If the parameter in the driver should be set to the value passed.
	/// Increase - If the parameter in the driver should be increased with the value passed.
	/// Decrease - If the parameter in the driver should be decreased with the value passed.
	/// </summary>
	public enum TSolutionParamOperation
	{
		/// <summary>
		/// None is the default in TSolutionParamToAdjust and asks for no change.
		/// </summary>
		None,
		Set,
		Increase,
		Decrease
	}
}
