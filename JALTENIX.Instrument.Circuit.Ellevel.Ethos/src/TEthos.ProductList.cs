/*
 * Builds the catalogue of product styles this chip supports and loads the parameter lists for
 * whichever style is chosen. Lib_CreateProductList replaces the caller's list with a new one and
 * appends one TProductStyleInfo clone per style entry. Lib_UpdateProductStyleInfo with a list and
 * a style number looks up one entry and passes it to the other overload, which rebuilds the
 * memory, config and custom parameter lists held in m_ParametersMemory, m_ParametersConfig and
 * m_ParametersCustom. Lib_LoadMemoryParameters rebuilds only the memory list and then refreshes
 * the "AdaptiveDir" entry of the custom list without rebuilding it, so it relies on that list
 * having been filled by an earlier call.
 */
namespace JALTENIX.Instrument.Circuit.Ellevel.Ethos
{
	using System;
	using System.Collections.Generic;

	using JALTENIX.App.Types;
	using JALTENIX.App.Tools;
	using JALTENIX.App.Logging;
	using JALTENIX.App.Localization;
	using JALTENIX.Instrument.Circuit.Ellevel.Base;

	public partial class TEthos : TEllevelBase
	{
		//---------------------------------------------------------------
		protected override void Lib_CreateProductList( ref TProductStyleList a_ProductStyleList )
		{
			// Because the parameter is passed by ref, the caller's variable is pointed at this new
			// list, and whatever list it referenced before is dropped rather than cleared or
			// extended.
			a_ProductStyleList = new TProductStyleList();

			// Called on every catalogue build, before any entry is created.
			CreateParametersAndHistoryList();

			// Ethos ITE
			TProductStyleInfo l_ProductStyleInfo = new TProductStyleInfo();
			// Each entry carries a list of style IDs rather than a single ID, so one entry can
			// answer for several IDs, as the RIC entry further down does with four.
			l_ProductStyleInfo.m_StyleIDs = new List<UInt16> { 1 };
			l_ProductStyleInfo.m_ProductID = TProductID.ETHOS;
			l_ProductStyleInfo.m_ManID = 14;  // Hardcoded in VB Lib
			l_ProductStyleInfo.m_BrandID = 0;  // Hardcoded in VB Lib
			l_ProductStyleInfo.m_Style = TInstrumentStyle.ITE;
			l_ProductStyleInfo.m_MicModel = TMicReceiverModels.Ethos_Mic_Memory_Symmetric;
			l_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.TrueSeries_R70;
			l_ProductStyleInfo.m_PowerMatrix = TPowerMatrix.Low;
			// The entry is cloned before it is added, and the local variable is then pointed at a
			// fresh object for the next style, so every entry in the list is its own object.
			a_ProductStyleList.Add( (TProductStyleInfo)l_ProductStyleInfo.Clone() );

			// Ethos ITE Low power
			l_ProductStyleInfo = new TProductStyleInfo();
			// This pairs with style 1: same style and microphone, but the R75 receiver and the
			// MM13Low power matrix instead of R70 and Low. Styles 5/6, 3/4 and 7/8 repeat that
			// same R70/Low and R75/MM13Low split.
			l_ProductStyleInfo.m_StyleIDs = new List<UInt16> { 2 };
			l_ProductStyleInfo.m_ProductID = TProductID.ETHOS;
			l_ProductStyleInfo.m_ManID = 14;  // Hardcoded in VB Lib
			l_ProductStyleInfo.m_BrandID = 0;  // Hardcoded in VB Lib
			l_ProductStyleInfo.m_Style = TInstrumentStyle.ITE;
			l_ProductStyleInfo.m_MicModel = TMicReceiverModels.Ethos_Mic_Memory_Symmetric;
			l_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.TrueSeries_R75;
			l_ProductStyleInfo.m_PowerMatrix = TPowerMatrix.MM13Low;
			a_ProductStyleList.Add( (TProductStyleInfo)l_ProductStyleInfo.Clone() );

			l_ProductStyleInfo = new TProductStyleInfo();
			l_ProductStyleInfo.m_StyleIDs = new List<UInt16> { 20 };
			l_ProductStyleInfo.m_ProductID = TProductID.ETHOS;
			l_ProductStyleInfo.m_ManID = 14;  // Hardcoded in VB Lib
			l_ProductStyleInfo.m_BrandID = 0;  // Hardcoded in VB Lib
			// Style 20 uses the BTE1 style with the same microphone, receiver and power matrix as
			// the ITE entry for style 1.
			l_ProductStyleInfo.m_Style = TInstrumentStyle.BTE1;
			l_ProductStyleInfo.m_MicModel = TMicReceiverModels.Ethos_Mic_Memory_Symmetric;
			l_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.TrueSeries_R70;
			l_ProductStyleInfo.m_PowerMatrix = TPowerMatrix.Low;
			a_ProductStyleList.Add( (TProductStyleInfo)l_ProductStyleInfo.Clone() );

			l_ProductStyleInfo = new TProductStyleInfo();
			l_ProductStyleInfo.m_StyleIDs = new List<UInt16> { 18 };
			// This entry sits among the Ethos styles but reports the TRUE_SERIES product ID and
			// the R50 receiver.
			l_ProductStyleInfo.m_ProductID = TProductID.TRUE_SERIES;
			l_ProductStyleInfo.m_ManID = 14;  // Hardcoded in VB Lib
			l_ProductStyleInfo.m_BrandID = 0;  // Hardcoded in VB Lib
			l_ProductStyleInfo.m_Style = TInstrumentStyle.BTE1;
			l_ProductStyleInfo.m_MicModel = TMicReceiverModels.Ethos_Mic_Memory_Symmetric;
			l_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.TrueSeries_R50;
			l_ProductStyleInfo.m_PowerMatrix = TPowerMatrix.Low;
			a_ProductStyleList.Add( (TProductStyleInfo)l_ProductStyleInfo.Clone() );

			l_ProductStyleInfo = new TProductStyleInfo();
			l_ProductStyleInfo.m_StyleIDs = new List<UInt16> { 29 };
			l_ProductStyleInfo.m_ProductID = TProductID.IDO;
			l_ProductStyleInfo.m_ManID = 14;  // Hardcoded in VB Lib
			l_ProductStyleInfo.m_BrandID = 0;  // Hardcoded in VB Lib
			// Style 29 is the only Scroll entry and takes the IDO receiver model.
			l_ProductStyleInfo.m_Style = TInstrumentStyle.Scroll;
			l_ProductStyleInfo.m_MicModel = TMicReceiverModels.Ethos_Mic_Memory_Symmetric;
			l_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.IDO;
			l_ProductStyleInfo.m_PowerMatrix = TPowerMatrix.Low;
			a_ProductStyleList.Add( (TProductStyleInfo)l_ProductStyleInfo.Clone() );
			
			// non-production RIC instruments deprecated
			l_ProductStyleInfo = new TProductStyleInfo();
			// The four IDs 110, 111, 210 and 211 share this single entry, so all four resolve to
			// the same product, style and models.
			l_ProductStyleInfo.m_StyleIDs = new List<UInt16> { 110, 111, 210, 211 };
			l_ProductStyleInfo.m_ProductID = TProductID.TRUE_SERIES;
			l_ProductStyleInfo.m_ManID = 14; // Hardcoded in VB Lib
			l_ProductStyleInfo.m_BrandID = 0;  // Hardcoded in VB Lib
			l_ProductStyleInfo.m_Style = TInstrumentStyle.MiniRIC;
			// This is the only entry that sets Large tubing; the other entries either set Small
			// tubing or leave the tubing field as the TProductStyleInfo constructor leaves it.
			l_ProductStyleInfo.m_Tubing = TTubingType.Large;
			l_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.R15;
			l_ProductStyleInfo.m_MicModel = TMicReceiverModels.DirSym_Mem_3;
			l_ProductStyleInfo.m_PowerMatrix = TPowerMatrix.Low;
			a_ProductStyleList.Add((TProductStyleInfo)l_ProductStyleInfo.Clone());

			// Ethos CIC M=Mic R=Rec 
			l_ProductStyleInfo = new TProductStyleInfo();
			l_ProductStyleInfo.m_StyleIDs = new List<UInt16> { 5 };
			l_ProductStyleInfo.m_ProductID = TProductID.ETHOS;
			l_ProductStyleInfo.m_ManID = 14;  // Hardcoded in VB Lib
			l_ProductStyleInfo.m_BrandID = 0;  // Hardcoded in VB Lib
			l_ProductStyleInfo.m_Style = TInstrumentStyle.CIC;
			l_ProductStyleInfo.m_MicModel = TMicReceiverModels.Ethos_Mic_Memory_Symmetric;
			l_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.TrueSeries_R70;
			l_ProductStyleInfo.m_PowerMatrix = TPowerMatrix.Low;
			a_ProductStyleList.Add( (TProductStyleInfo)l_ProductStyleInfo.Clone() );

			l_ProductStyleInfo = new TProductStyleInfo();
			l_ProductStyleInfo.m_StyleIDs = new List<UInt16> { 6 };
			l_ProductStyleInfo.m_ProductID = TProductID.ETHOS;
			l_ProductStyleInfo.m_ManID = 14;  // Hardcoded in VB Lib
			l_ProductStyleInfo.m_BrandID = 0;  // Hardcoded in VB Lib
			l_ProductStyleInfo.m_Style = TInstrumentStyle.CIC;
			l_ProductStyleInfo.m_MicModel = TMicReceiverModels.Ethos_Mic_Memory_Symmetric;
			l_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.TrueSeries_R75;
			l_ProductStyleInfo.m_PowerMatrix = TPowerMatrix.MM13Low;
			a_ProductStyleList.Add( (TProductStyleInfo)l_ProductStyleInfo.Clone() );
			
			l_ProductStyleInfo = new TProductStyleInfo();
			l_ProductStyleInfo.m_StyleIDs = new List<UInt16> { 3 };
			l_ProductStyleInfo.m_ProductID = TProductID.ETHOS;
			l_ProductStyleInfo.m_ManID = 14;  // Hardcoded in VB Lib
			l_ProductStyleInfo.m_BrandID = 0;  // Hardcoded in VB Lib
			l_ProductStyleInfo.m_Style = TInstrumentStyle.MC_CIC;
			l_ProductStyleInfo.m_MicModel = TMicReceiverModels.Ethos_Mic_Memory_Symmetric;
			l_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.TrueSeries_R70;
			l_ProductStyleInfo.m_PowerMatrix = TPowerMatrix.Low;
			a_ProductStyleList.Add( (TProductStyleInfo)l_ProductStyleInfo.Clone() );

			l_ProductStyleInfo = new TProductStyleInfo();
			l_ProductStyleInfo.m_StyleIDs = new List<UInt16> { 4 };
			l_ProductStyleInfo.m_ProductID = TProductID.ETHOS;
			l_ProductStyleInfo.m_ManID = 14;  // Hardcoded in VB Lib
			l_ProductStyleInfo.m_BrandID = 0;  // Hardcoded in VB Lib
			l_ProductStyleInfo.m_Style = TInstrumentStyle.MC_CIC;
			l_ProductStyleInfo.m_MicModel = TMicReceiverModels.Ethos_Mic_Memory_Symmetric;
			l_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.TrueSeries_R75;
			l_ProductStyleInfo.m_PowerMatrix = TPowerMatrix.MM13Low;
			a_ProductStyleList.Add( (TProductStyleInfo)l_ProductStyleInfo.Clone() );

			l_ProductStyleInfo = new TProductStyleInfo();
			l_ProductStyleInfo.m_StyleIDs = new List<UInt16> { 7 };
			l_ProductStyleInfo.m_ProductID = TProductID.ETHOS;
			l_ProductStyleInfo.m_ManID = 14;  // Hardcoded in VB Lib
			l_ProductStyleInfo.m_BrandID = 0;  // Hardcoded in VB Lib
			l_ProductStyleInfo.m_Style = TInstrumentStyle.DeepMemory_CIC;
			l_ProductStyleInfo.m_MicModel = TMicReceiverModels.Ethos_Mic_Memory_Symmetric;
			l_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.TrueSeries_R70;
			l_ProductStyleInfo.m_PowerMatrix = TPowerMatrix.Low;
			a_ProductStyleList.Add( (TProductStyleInfo)l_ProductStyleInfo.Clone() );

			l_ProductStyleInfo = new TProductStyleInfo();
			l_ProductStyleInfo.m_StyleIDs = new List<UInt16> { 8 };
			l_ProductStyleInfo.m_ProductID = TProductID.ETHOS;
			l_ProductStyleInfo.m_ManID = 14;  // Hardcoded in VB Lib
			l_ProductStyleInfo.m_BrandID = 0;  // Hardcoded in VB Lib
			l_ProductStyleInfo.m_Style = TInstrumentStyle.DeepMemory_CIC;
			l_ProductStyleInfo.m_MicModel = TMicReceiverModels.Ethos_Mic_Memory_Symmetric;
			l_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.TrueSeries_R75;
			l_ProductStyleInfo.m_PowerMatrix = TPowerMatrix.MM13Low;
			a_ProductStyleList.Add( (TProductStyleInfo)l_ProductStyleInfo.Clone() );

			l_ProductStyleInfo = new TProductStyleInfo();
			l_ProductStyleInfo.m_StyleIDs = new List<UInt16> { 9 };
			l_ProductStyleInfo.m_ProductID = TProductID.ETHOS;
			l_ProductStyleInfo.m_ManID = 14; // Hardcoded in VB Lib
			l_ProductStyleInfo.m_BrandID = 0;  // Hardcoded in VB Lib
			// Styles 9 and 10 are the HalfShell pair: 9 uses R15 with Low power, 10 uses R20 with
			// MM13Low.
			l_ProductStyleInfo.m_Style = TInstrumentStyle.HalfShell;
			l_ProductStyleInfo.m_MicModel = TMicReceiverModels.Ethos_Mic_Memory_Symmetric;
			l_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.TrueSeries_R15;
			l_ProductStyleInfo.m_PowerMatrix = TPowerMatrix.Low;
			a_ProductStyleList.Add( (TProductStyleInfo)l_ProductStyleInfo.Clone() );
			
			l_ProductStyleInfo = new TProductStyleInfo();
			l_ProductStyleInfo.m_StyleIDs = new List<UInt16> { 10 };
			l_ProductStyleInfo.m_ProductID = TProductID.ETHOS;
			l_ProductStyleInfo.m_ManID = 14; // Hardcoded in VB Lib
			l_ProductStyleInfo.m_BrandID = 0;  // Hardcoded in VB Lib
			l_ProductStyleInfo.m_Style = TInstrumentStyle.HalfShell;
			l_ProductStyleInfo.m_MicModel = TMicReceiverModels.Ethos_Mic_Memory_Symmetric;
			l_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.TrueSeries_R20;
			l_ProductStyleInfo.m_PowerMatrix = TPowerMatrix.MM13Low;
			a_ProductStyleList.Add( (TProductStyleInfo)l_ProductStyleInfo.Clone() );
							
			l_ProductStyleInfo = new TProductStyleInfo();
			l_ProductStyleInfo.m_StyleIDs = new List<UInt16> { 11 };
			l_ProductStyleInfo.m_ProductID = TProductID.ETHOS;
			l_ProductStyleInfo.m_ManID = 14;  // Hardcoded in VB Lib
			l_ProductStyleInfo.m_BrandID = 0;  // Hardcoded in VB Lib
			// Style 11 is the only Wire entry and the only one with the R85 receiver.
			l_ProductStyleInfo.m_Style = TInstrumentStyle.Wire;
			l_ProductStyleInfo.m_MicModel = TMicReceiverModels.Ethos_Mic_Memory_Symmetric;
			l_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.TrueSeries_R85;
			l_ProductStyleInfo.m_PowerMatrix = TPowerMatrix.Low;
			a_ProductStyleList.Add( (TProductStyleInfo)l_ProductStyleInfo.Clone() );
			
			l_ProductStyleInfo = new TProductStyleInfo();
			l_ProductStyleInfo.m_StyleIDs = new List<UInt16> { 12 };
			l_ProductStyleInfo.m_ProductID = TProductID.ETHOS;
			l_ProductStyleInfo.m_ManID = 14;  // Hardcoded in VB Lib
			l_ProductStyleInfo.m_BrandID = 0;  // Hardcoded in VB Lib
			// Style 12 and style 26 further down both use MiniCIC, but 26 sets Small tubing and
			// different microphone and receiver models.
			l_ProductStyleInfo.m_Style = TInstrumentStyle.MiniCIC;
			l_ProductStyleInfo.m_MicModel = TMicReceiverModels.Ethos_Mic_Memory_Symmetric;
			l_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.TrueSeries_R10;
			l_ProductStyleInfo.m_PowerMatrix = TPowerMatrix.Low;
			a_ProductStyleList.Add( (TProductStyleInfo)l_ProductStyleInfo.Clone() );
			
			l_ProductStyleInfo = new TProductStyleInfo();
			l_ProductStyleInfo.m_StyleIDs = new List<UInt16> { 13 };
			l_ProductStyleInfo.m_ProductID = TProductID.ETHOS_FT;
			l_ProductStyleInfo.m_ManID = 14; // Hardcoded in VB Lib
			l_ProductStyleInfo.m_BrandID = 0;  // Hardcoded in VB Lib
			l_ProductStyleInfo.m_Style = TInstrumentStyle.FT_CIC;
			l_ProductStyleInfo.m_MicModel = TMicReceiverModels.DirSym_Mem_20;
			l_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.False_Tip;
			l_ProductStyleInfo.m_PowerMatrix = TPowerMatrix.Low;
			// Tubing is set after the power matrix here; the order of these assignments does not
			// matter, since each writes a separate field before the clone is taken.
			l_ProductStyleInfo.m_Tubing = TTubingType.Small;
			a_ProductStyleList.Add( (TProductStyleInfo)l_ProductStyleInfo.Clone() );
			// This object is not recreated for style 28, so the next entry keeps everything set
			// for style 13 (ManID 14, BrandID 0, FT_CIC, Low power, Small tubing) and only its
			// IDs, product and microphone change. A new list is assigned to m_StyleIDs instead of
			// adding 28 to the existing list, so the list held by the clone added on the previous
			// line is left as { 13 }.
			l_ProductStyleInfo.m_StyleIDs = new List<UInt16> { 28 };
			l_ProductStyleInfo.m_ProductID = TProductID.IDO_SLIM;
			l_ProductStyleInfo.m_MicModel = TMicReceiverModels.IDO_Mic;
			// Reassigns the receiver model to the same value that style 13 already used.
			l_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.False_Tip;
			a_ProductStyleList.Add( (TProductStyleInfo)l_ProductStyleInfo.Clone() );
			
			l_ProductStyleInfo = new TProductStyleInfo();
			l_ProductStyleInfo.m_StyleIDs = new List<UInt16> { 27 };
			l_ProductStyleInfo.m_ProductID = TProductID.IDO_MAX;
			l_ProductStyleInfo.m_ManID = 14; // Hardcoded in VB Lib
			l_ProductStyleInfo.m_BrandID = 0;  // Hardcoded in VB Lib
			// Style 27 is the only FT_MAX entry; it sets no tubing value.
			l_ProductStyleInfo.m_Style = TInstrumentStyle.FT_MAX;
			l_ProductStyleInfo.m_MicModel = TMicReceiverModels.DirSym_Mem_10;
			l_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.Endee;
			l_ProductStyleInfo.m_PowerMatrix = TPowerMatrix.Low;
			a_ProductStyleList.Add( (TProductStyleInfo)l_ProductStyleInfo.Clone() );
			
			l_ProductStyleInfo = new TProductStyleInfo();
			l_ProductStyleInfo.m_StyleIDs = new List<UInt16> { 14 };
			l_ProductStyleInfo.m_ProductID = TProductID.TRUE_SERIES_FT;
			l_ProductStyleInfo.m_ManID = 14;  // Hardcoded in VB Lib
			l_ProductStyleInfo.m_BrandID = 0;  // Hardcoded in VB Lib
			l_ProductStyleInfo.m_Style = TInstrumentStyle.FT_CIC;
			// Styles 14, 15, 16 and 17 share the FT_CIC style, the DirSym_Mem_25 microphone, Low
			// power and Small tubing, and differ in product ID, brand ID and, for style 17, the
			// receiver model.
			l_ProductStyleInfo.m_MicModel = TMicReceiverModels.DirSym_Mem_25;
			l_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.False_Tip_Long;
			l_ProductStyleInfo.m_PowerMatrix = TPowerMatrix.Low;
			l_ProductStyleInfo.m_Tubing = TTubingType.Small;
			a_ProductStyleList.Add( (TProductStyleInfo)l_ProductStyleInfo.Clone() );
			
			l_ProductStyleInfo = new TProductStyleInfo();
			l_ProductStyleInfo.m_StyleIDs = new List<UInt16> { 26 };
			l_ProductStyleInfo.m_ProductID = TProductID.IDO_INVISIBLE;
			l_ProductStyleInfo.m_ManID = 14; // Hardcoded in VB Lib
			l_ProductStyleInfo.m_BrandID = 0;  // Hardcoded in VB Lib
			l_ProductStyleInfo.m_Style = TInstrumentStyle.MiniCIC;
			l_ProductStyleInfo.m_Tubing = TTubingType.Small;
			l_ProductStyleInfo.m_MicModel = TMicReceiverModels.DirSym_Mem_10;
			l_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.IDO_Invisible;
			l_ProductStyleInfo.m_PowerMatrix = TPowerMatrix.Low;
			a_ProductStyleList.Add( (TProductStyleInfo)l_ProductStyleInfo.Clone() );
			
			l_ProductStyleInfo = new TProductStyleInfo();
			l_ProductStyleInfo.m_StyleIDs = new List<UInt16> { 15 };
			l_ProductStyleInfo.m_ProductID = TProductID.IDO_FT;
			l_ProductStyleInfo.m_ManID = 14;  // Hardcoded in VB Lib
			l_ProductStyleInfo.m_BrandID = 0;  // Hardcoded in VB Lib
			l_ProductStyleInfo.m_Style = TInstrumentStyle.FT_CIC;
			l_ProductStyleInfo.m_MicModel = TMicReceiverModels.DirSym_Mem_25;
			l_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.False_Tip_Long;
			l_ProductStyleInfo.m_PowerMatrix = TPowerMatrix.Low;
			l_ProductStyleInfo.m_Tubing = TTubingType.Small;
			a_ProductStyleList.Add( (TProductStyleInfo)l_ProductStyleInfo.Clone() );
			
			l_ProductStyleInfo = new TProductStyleInfo();
			l_ProductStyleInfo.m_StyleIDs = new List<UInt16> { 16 };
			l_ProductStyleInfo.m_ProductID = TProductID.ETHOS_PL;
			l_ProductStyleInfo.m_ManID = 14;  // Hardcoded in VB Lib
			// The two PL entries (styles 16 and 17) are the only ones with BrandID 1; every other
			// entry uses 0.
			l_ProductStyleInfo.m_BrandID = 1;  // Hardcoded in VB Lib
			l_ProductStyleInfo.m_Style = TInstrumentStyle.FT_CIC;
			l_ProductStyleInfo.m_MicModel = TMicReceiverModels.DirSym_Mem_25;
			l_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.False_Tip_Long;
			l_ProductStyleInfo.m_PowerMatrix = TPowerMatrix.Low;
			l_ProductStyleInfo.m_Tubing = TTubingType.Small;
			a_ProductStyleList.Add( (TProductStyleInfo)l_ProductStyleInfo.Clone() );		
			
			l_ProductStyleInfo = new TProductStyleInfo();
			l_ProductStyleInfo.m_StyleIDs = new List<UInt16> { 17 };
			l_ProductStyleInfo.m_ProductID = TProductID.TRUE_SERIES_PL;
			l_ProductStyleInfo.m_ManID = 14;  // Hardcoded in VB Lib
			l_ProductStyleInfo.m_BrandID = 1;  // Hardcoded in VB Lib
			l_ProductStyleInfo.m_Style = TInstrumentStyle.FT_CIC;
			l_ProductStyleInfo.m_MicModel = TMicReceiverModels.DirSym_Mem_25;
			l_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.TrueSeries_False_Tip_Long;
			l_ProductStyleInfo.m_PowerMatrix = TPowerMatrix.Low;
			l_ProductStyleInfo.m_Tubing = TTubingType.Small;
			a_ProductStyleList.Add( (TProductStyleInfo)l_ProductStyleInfo.Clone() );
			
			l_ProductStyleInfo = new TProductStyleInfo();
			l_ProductStyleInfo.m_StyleIDs = new List<UInt16> { 24 };
			l_ProductStyleInfo.m_ProductID = TProductID.ETHOS;
			l_ProductStyleInfo.m_ManID = 14;  // Hardcoded in VB Lib
			l_ProductStyleInfo.m_BrandID = 0;  // Hardcoded in VB Lib
			l_ProductStyleInfo.m_Style = TInstrumentStyle.RIC1;
			l_ProductStyleInfo.m_MicModel = TMicReceiverModels.Ethos_Mic_Memory_Symmetric;
			l_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.RIC1_R28;
			// Style 24 is the only RIC1 entry and the only one with the Linear power matrix.
			l_ProductStyleInfo.m_PowerMatrix = TPowerMatrix.Linear;
			a_ProductStyleList.Add( (TProductStyleInfo)l_ProductStyleInfo.Clone() );

			// Octane 12, the product of the catalogue on this chip (microphone and receiver as style 20)
			l_ProductStyleInfo = new TProductStyleInfo();
			// Style 30 is the last entry added, so the finished list holds 26 entries covering 29
			// style IDs, added in the order written here rather than in ID order.
			l_ProductStyleInfo.m_StyleIDs = new List<UInt16> { 30 };
			l_ProductStyleInfo.m_ProductID = TProductID.prod_Octane12;
			l_ProductStyleInfo.m_ManID = 14;
			l_ProductStyleInfo.m_BrandID = 0;
			// Unlike style 20, which uses BTE1, this entry uses the BTE style.
			l_ProductStyleInfo.m_Style = TInstrumentStyle.BTE;
			l_ProductStyleInfo.m_MicModel = TMicReceiverModels.Ethos_Mic_Memory_Symmetric;
			l_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.TrueSeries_R70;
			l_ProductStyleInfo.m_PowerMatrix = TPowerMatrix.Low;
			// No entry uses style ID 0, which is the ID given to the default record built for a
			// null input in Lib_UpdateProductStyleInfo.
			a_ProductStyleList.Add( (TProductStyleInfo)l_ProductStyleInfo.Clone() );
		
		}	//	Lib_CreateProductList()


		//---------------------------------------------------------------
		protected override TParameterList Lib_LoadMemoryParameters( TProductStyleInfo a_ProductStyleInfo )
		{		
			// The memory list is taken from a clone of what SetMemoryParameters returns, so later
			// changes to m_ParametersMemory act on that clone rather than on the returned object.
			m_ParametersMemory = (TParameterList)SetMemoryParameters( a_ProductStyleInfo ).Clone();
			SetAdditionalProductInfo( a_ProductStyleInfo );
			SetAdditionalStyleInfo( a_ProductStyleInfo );

			// The custom parameter list is not rebuilt here, so this updates the "AdaptiveDir"
			// entry of the list left by the last Lib_UpdateProductStyleInfo call, after the memory
			// list and the product and style info have been applied.
			m_ParametersCustom["AdaptiveDir"].Update();
			
			// The returned object is the same one now stored in m_ParametersMemory, so the caller
			// and this class hold the same list.
			return m_ParametersMemory;
		}	//	Lib_LoadMemoryParameters()

		
		//---------------------------------------------------------------
		protected override TProductStyleInfo Lib_UpdateProductStyleInfo( TProductStyleList a_ProductStyleList, UInt16 a_ProductStyle )
		{
			// The object created here is replaced on the next line by the list lookup and is never
			// used.
			TProductStyleInfo l_ProductStyleInfo = new TProductStyleInfo();
			// The list is built in the order Lib_CreateProductList adds entries, which is not
			// style-ID order: the first entry holds ID 1, the third holds ID 20. Whether
			// a_ProductStyle is read as a position or as an ID depends on the TProductStyleList
			// indexer.
			l_ProductStyleInfo = a_ProductStyleList[ a_ProductStyle ];
			
			// Delegates to the single-record overload, so a lookup that yields null falls into
			// that overload's default record.
			return Lib_UpdateProductStyleInfo( l_ProductStyleInfo );			
		}	//	Lib_UpdateProductStyleInfo()

		
		//---------------------------------------------------------------

		/// <summary>
		/// Reset defaults
		/// </summary>
		//---------------------------------------------------------------
		protected override TProductStyleInfo Lib_UpdateProductStyleInfo( TProductStyleInfo a_ProductStyleInfo )
		{
			// A null input is replaced by a default record: no product, Undefined style and style
			// ID 0, which matches no catalogue entry. Power matrix and tubing are not set on it.
			if ( a_ProductStyleInfo == null )
			{
				a_ProductStyleInfo = new TProductStyleInfo();				
				a_ProductStyleInfo.m_ProductID = TProductID.PRODUCTID_NONE;
				a_ProductStyleInfo.m_ManID = 14;  // Hardcoded in VB Lib  	-- HARDWARE INSTRUMENT SIG_CHAN
				a_ProductStyleInfo.m_BrandID = 0;  // Hardcoded in VB Lib	-- HARDWARE INSTRUMENT SIG_CHAN
				a_ProductStyleInfo.m_Style = TInstrumentStyle.Undefined;
				a_ProductStyleInfo.m_MicModel = TMicReceiverModels.Ethos_Mic_Memory_Symmetric;			
				a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.TrueSeries_R50;				
				a_ProductStyleInfo.m_StyleIDs = new List<UInt16> { 0 };
			}
			
			// Inits recheck:
			base.GetInstrumentStyleList();

			// All three parameter lists are rebuilt from the same style record and each is stored
			// as a clone. This overload also replaces the memory list, so calling it covers what
			// Lib_LoadMemoryParameters does, apart from the "AdaptiveDir" update.
			m_ParametersMemory = (TParameterList)SetMemoryParameters( a_ProductStyleInfo ).Clone();
			m_ParametersConfig = (TParameterList)SetConfigParameters( a_ProductStyleInfo ).Clone();
			m_ParametersCustom = (TParameterList)SetCustomParameters( a_ProductStyleInfo ).Clone();
			
			// The product and style info are applied only after all three lists have been
			// replaced, so they act on the new lists rather than on the ones built for the
			// previous style.
			SetAdditionalProductInfo( a_ProductStyleInfo );
			SetAdditionalStyleInfo( a_ProductStyleInfo );
			
			// Returns the input record, or the new default when the input was null, so callers
			// always get a non-null record back.
			return a_ProductStyleInfo;	
		}	//	Lib_UpdateProductStyleInfo()
	}
}
