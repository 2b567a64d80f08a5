/*
 * Builds the table of product and style entries this instrument family offers. When a product
 * style is chosen, it also loads the memory, config and custom parameter lists for that entry and
 * applies product-specific changes to them. Lib_UpdateProductStyleInfo(list, index) looks up an
 * entry and hands it to the single-argument overload. That overload substitutes a default entry
 * for null, rebuilds all three parameter lists, then runs SetAdditionalProductInfo and
 * SetAdditionalStyleInfo. Lib_LoadMemoryParameters rebuilds only the memory list before the same
 * two steps and then refreshes the "AdaptiveDir" custom parameter, so it depends on
 * m_ParametersCustom already being filled by the update path. The fields m_ParametersMemory,
 * m_ParametersConfig, m_ParametersCustom and m_HasBuiltInDirectionalMic are the state these
 * methods write and share.
 */
using System.Collections.Generic;

using JALTENIX.App.Tools;

using JALTENIX.Instrument.Circuit.Ellevel.Base;

using JALTENIX.App.Types;
using JALTENIX.App.Localization;

using JALTENIX.App.Logging;
using JALTENIX.Patient.AudiologicalInfo;





namespace JALTENIX.Instrument.Circuit.Ellevel.Intune
{
	public partial class TIntune : TEllevelBase
	{
		#region Overrides
		//--------------------------------------
		// Overrides
		//--------------------------------------

		protected override void Lib_CreateProductList(ref TProductStyleList a_ProductStyleList)
		{
			//----------------------------
			// Create ProductListStyle
			//----------------------------
			a_ProductStyleList = new TProductStyleList();

			CreateParametersAndHistoryList(); // The compiler gives a warning (but not an error) if this is ommited in a lib-project, cause base.CreateParametersAndHistoryList() no interface method of a libary projekt

			// Hearing Aid 1 : 10 k DM
			TProductStyleInfo b = new TProductStyleInfo();
			// Every full entry follows the same pattern: one style ID, then product, manufacturer
			// and brand IDs, the instrument style, and the mic, receiver and power matrix. The
			// entry is added as a clone, and b is then pointed at a fresh instance, so the next
			// entry starts from default field values rather than inheriting this one's.
			b.m_StyleIDs = new List<ushort>() { TKernelConst.C_ID_STYLE_16_APX};
			b.m_ProductID = TKernelConst.C_ID_PRODUCT_INTUNE;
			b.m_ManID = TKernelConst.C_ID_MAN_ELLEVEL;
			b.m_BrandID = TKernelConst.C_ID_BRAND_GENERIC;
			b.m_Style = TInstrumentStyle.ITE;//Appserver.dll uses the instrumentstyle for the warranty. ITE is free.

			b.m_MicModel = TMicReceiverModels.TC4BTE;
			// Each numbered pair from 1 to 6b uses the same split: the "DM" entry takes TC4BTEC40
			// with P1210, and the "VC" entry takes TC4BTEC90 with P312. Keep the two fields in
			// step if a pair is edited.
			b.m_ReceiverModel = TMicReceiverModels.TC4BTEC40;
			b.m_PowerMatrix = TPowerMatrix.P1210;
			a_ProductStyleList.Add(b.Clone());

			// Hearing Aid 1b : 10 k VC
			b = new TProductStyleInfo();
			b.m_StyleIDs = new List<ushort>() { TKernelConst.C_ID_STYLE_18_APX};
			b.m_ProductID = TKernelConst.C_ID_PRODUCT_INTUNE;
			b.m_ManID = TKernelConst.C_ID_MAN_ELLEVEL;
			b.m_BrandID = TKernelConst.C_ID_BRAND_GENERIC;
			b.m_Style = TInstrumentStyle.ITE;

			b.m_MicModel = TMicReceiverModels.TC4BTE;
			b.m_ReceiverModel = TMicReceiverModels.TC4BTEC90;
			b.m_PowerMatrix = TPowerMatrix.P312;
			a_ProductStyleList.Add(b.Clone());

			//Hearing Aid 2: 10 DM
			b = new TProductStyleInfo();
			b.m_StyleIDs = new List<ushort>() { TKernelConst.C_ID_STYLE_10_APX };
			b.m_ProductID = TKernelConst.C_ID_PRODUCT_INTUNE;
			b.m_ManID = TKernelConst.C_ID_MAN_ELLEVEL;
			b.m_BrandID = TKernelConst.C_ID_BRAND_GENERIC;
			b.m_Style = TInstrumentStyle.CTE;

			b.m_MicModel = TMicReceiverModels.TC4BTE;
			b.m_ReceiverModel = TMicReceiverModels.TC4BTEC40;
			b.m_PowerMatrix = TPowerMatrix.P1210;
			a_ProductStyleList.Add(b.Clone());

			//Hearing Aid 2b: 10 VC
			b = new TProductStyleInfo();
			b.m_StyleIDs = new List<ushort>() { TKernelConst.C_ID_STYLE_14_APX};
			b.m_ProductID = TKernelConst.C_ID_PRODUCT_INTUNE;
			b.m_ManID = TKernelConst.C_ID_MAN_ELLEVEL;
			b.m_BrandID = TKernelConst.C_ID_BRAND_GENERIC;
			b.m_Style = TInstrumentStyle.CTE;

			b.m_MicModel = TMicReceiverModels.TC4BTE;
			b.m_ReceiverModel = TMicReceiverModels.TC4BTEC90;
			b.m_PowerMatrix = TPowerMatrix.P312;
			a_ProductStyleList.Add(b.Clone());

			//Hearing Aid 3: 312 DM
			b = new TProductStyleInfo();
			b.m_StyleIDs = new List<ushort>() { TKernelConst.C_ID_STYLE_12_APX };
			b.m_ProductID = TKernelConst.C_ID_PRODUCT_INTUNE;
			b.m_ManID = TKernelConst.C_ID_MAN_ELLEVEL;
			b.m_BrandID = TKernelConst.C_ID_BRAND_GENERIC;
			b.m_Style = TInstrumentStyle.CTEM;

			b.m_MicModel = TMicReceiverModels.TC4BTE;
			b.m_ReceiverModel = TMicReceiverModels.TC4BTEC40;
			b.m_PowerMatrix = TPowerMatrix.P1210;
			a_ProductStyleList.Add(b.Clone());

			//Hearing Aid 3b: 312 VC
			b = new TProductStyleInfo();
			// This style ID with C_ID_PRODUCT_INTUNE was already used for the ITE entry at the top
			// of the list. It appears a third time for the PHONAK entry further down. Only m_Style
			// and the hardware fields tell these entries apart.
			b.m_StyleIDs = new List<ushort>() { TKernelConst.C_ID_STYLE_16_APX };
			b.m_ProductID = TKernelConst.C_ID_PRODUCT_INTUNE;
			b.m_ManID = TKernelConst.C_ID_MAN_ELLEVEL;
			b.m_BrandID = TKernelConst.C_ID_BRAND_GENERIC;
			b.m_Style = TInstrumentStyle.CTEM;

			b.m_MicModel = TMicReceiverModels.TC4BTE;
			b.m_ReceiverModel = TMicReceiverModels.TC4BTEC90;
			b.m_PowerMatrix = TPowerMatrix.P312;
			a_ProductStyleList.Add(b.Clone());

			//Hearing Aid 4 : DW Vented DM
			b = new TProductStyleInfo();
			// This DW pair and the M-RIC "DM" entry use style IDs without the _APX suffix, unlike
			// the neighbouring entries. Both forms are TKernelConst members, so check which one is
			// meant when adding a style.
			b.m_StyleIDs = new List<ushort>() { TKernelConst.C_ID_STYLE_14 };
			b.m_ProductID = TKernelConst.C_ID_PRODUCT_INTUNE;
			b.m_ManID = TKernelConst.C_ID_MAN_ELLEVEL;
			b.m_BrandID = TKernelConst.C_ID_BRAND_GENERIC;
			b.m_Style = TInstrumentStyle.DW;

			b.m_MicModel = TMicReceiverModels.TC4BTE;
			b.m_ReceiverModel = TMicReceiverModels.TC4BTEC40;
			b.m_PowerMatrix = TPowerMatrix.P1210;
			a_ProductStyleList.Add(b.Clone());

			//Hearing Aid 4b : DW Vented VC
			b = new TProductStyleInfo();
			b.m_StyleIDs = new List<ushort>() { TKernelConst.C_ID_STYLE_16 };
			b.m_ProductID = TKernelConst.C_ID_PRODUCT_INTUNE;
			b.m_ManID = TKernelConst.C_ID_MAN_ELLEVEL;
			b.m_BrandID = TKernelConst.C_ID_BRAND_GENERIC;
			b.m_Style = TInstrumentStyle.DW;

			b.m_MicModel = TMicReceiverModels.TC4BTE;
			b.m_ReceiverModel = TMicReceiverModels.TC4BTEC90;
			b.m_PowerMatrix = TPowerMatrix.P312;
			a_ProductStyleList.Add(b.Clone());

			//Hearing Aid 5 : MC-RIC 312 DM
			b = new TProductStyleInfo();
			b.m_StyleIDs = new List<ushort>() { TKernelConst.C_ID_STYLE_15_APX};
			b.m_ProductID = TKernelConst.C_ID_PRODUCT_INTUNE;
			b.m_ManID = TKernelConst.C_ID_MAN_ELLEVEL;
			b.m_BrandID = TKernelConst.C_ID_BRAND_GENERIC;
			b.m_Style = TInstrumentStyle.MCRIC;

			b.m_MicModel = TMicReceiverModels.TC4BTE;
			b.m_ReceiverModel = TMicReceiverModels.TC4BTEC40;
			b.m_PowerMatrix = TPowerMatrix.P1210;
			a_ProductStyleList.Add(b.Clone());

			//Hearing Aid 5b : MC-RIC 312 VC
			b = new TProductStyleInfo();
			b.m_StyleIDs = new List<ushort>() { TKernelConst.C_ID_STYLE_19_APX };
			b.m_ProductID = TKernelConst.C_ID_PRODUCT_INTUNE;
			b.m_ManID = TKernelConst.C_ID_MAN_ELLEVEL;
			b.m_BrandID = TKernelConst.C_ID_BRAND_GENERIC;
			b.m_Style = TInstrumentStyle.MCRIC;

			b.m_MicModel = TMicReceiverModels.TC4BTE;
			b.m_ReceiverModel = TMicReceiverModels.TC4BTEC90;
			b.m_PowerMatrix = TPowerMatrix.P312;
			a_ProductStyleList.Add(b.Clone());

			//Hearing Aid 6 : 10 M-RIC DM
			b = new TProductStyleInfo();
			b.m_StyleIDs = new List<ushort>() { TKernelConst.C_ID_STYLE_11 };
			b.m_ProductID = TKernelConst.C_ID_PRODUCT_INTUNE;
			b.m_ManID = TKernelConst.C_ID_MAN_ELLEVEL;
			b.m_BrandID = TKernelConst.C_ID_BRAND_GENERIC;
			b.m_Style = TInstrumentStyle.MRIC;

			b.m_MicModel = TMicReceiverModels.TC4BTE;
			b.m_ReceiverModel = TMicReceiverModels.TC4BTEC40;
			b.m_PowerMatrix = TPowerMatrix.P1210;
			a_ProductStyleList.Add(b.Clone());

			//Hearing Aid 6b : 312 M-RIC VC
			b = new TProductStyleInfo();
			b.m_StyleIDs = new List<ushort>() { TKernelConst.C_ID_STYLE_17_APX};
			b.m_ProductID = TKernelConst.C_ID_PRODUCT_INTUNE;
			b.m_ManID = TKernelConst.C_ID_MAN_ELLEVEL;
			b.m_BrandID = TKernelConst.C_ID_BRAND_GENERIC;
			b.m_Style = TInstrumentStyle.MRIC;

			b.m_MicModel = TMicReceiverModels.TC4BTE;
			b.m_ReceiverModel = TMicReceiverModels.TC4BTEC90;
			b.m_PowerMatrix = TPowerMatrix.P312;
			a_ProductStyleList.Add(b.Clone());

			//Hearing Aid 7 : BTE on the ear
			b = new TProductStyleInfo();
			// Style 13_APX with C_ID_PRODUCT_INTUNE is used again further down for the second
			// CHARM entry, in the same way that 12_APX is shared between the 312 DM entry and the
			// first CHARM entry.
			b.m_StyleIDs = new List<ushort>() { TKernelConst.C_ID_STYLE_13_APX};
			b.m_ProductID = TKernelConst.C_ID_PRODUCT_INTUNE;
			b.m_ManID = TKernelConst.C_ID_MAN_ELLEVEL;
			b.m_BrandID = TKernelConst.C_ID_BRAND_GENERIC;
			b.m_Style = TInstrumentStyle.BTEOTE;
			
			b.m_MicModel = TMicReceiverModels.TC4BTE;
			b.m_ReceiverModel = TMicReceiverModels.TC4BOTE;
			b.m_PowerMatrix = TPowerMatrix.P312; //No P13
			a_ProductStyleList.Add(b.Clone());

			b = new TProductStyleInfo();
			// Only the style ID and product ID are set here. Manufacturer, brand, style, mic,
			// receiver and power matrix stay at whatever TProductStyleInfo gives a new instance.
			// The same holds for every other short entry in this list.
			b.m_StyleIDs = new List<ushort>() { TKernelConst.C_ID_STYLE_0};
			b.m_ProductID = TKernelConst.C_ID_PRODUCT_UNKNOWN_528;
			a_ProductStyleList.Add(b.Clone());

			b = new TProductStyleInfo();
			// The two RICBTE entries break from the C40/C90 pairing: the P1210 entry uses
			// TC4BTEC50, and the P312 entry uses TC4BTEC55.
			b.m_StyleIDs = new List<ushort>() { TKernelConst.C_ID_STYLE_8_APX};
			b.m_ProductID = TKernelConst.C_ID_PRODUCT_INTUNE;
			b.m_ManID = TKernelConst.C_ID_MAN_ELLEVEL;
			b.m_BrandID = TKernelConst.C_ID_BRAND_GENERIC;
			b.m_Style = TInstrumentStyle.RICBTE;

			b.m_MicModel = TMicReceiverModels.TC4BTE;
			b.m_ReceiverModel = TMicReceiverModels.TC4BTEC50;
			b.m_PowerMatrix = TPowerMatrix.P1210;
			a_ProductStyleList.Add(b.Clone());

			b = new TProductStyleInfo();
			b.m_StyleIDs = new List<ushort>() { TKernelConst.C_ID_STYLE_1_APX };
			b.m_ProductID = TKernelConst.C_ID_PRODUCT_INTUNE;
			b.m_ManID = TKernelConst.C_ID_MAN_ELLEVEL;
			b.m_BrandID = TKernelConst.C_ID_BRAND_GENERIC;
			b.m_Style = TInstrumentStyle.RICBTE;

			b.m_MicModel = TMicReceiverModels.TC4BTE;
			b.m_ReceiverModel = TMicReceiverModels.TC4BTEC55;
			b.m_PowerMatrix = TPowerMatrix.P312;
			a_ProductStyleList.Add(b.Clone());

			b = new TProductStyleInfo();
			b.m_StyleIDs = new List<ushort>() { TKernelConst.C_ID_STYLE_9_APX};
			b.m_ProductID = TKernelConst.C_ID_PRODUCT_INTUNE;
			b.m_ManID = TKernelConst.C_ID_MAN_ELLEVEL;
			b.m_BrandID = TKernelConst.C_ID_BRAND_GENERIC;
			// The BIO and the two CHARM entries are the only ones that use TC4BIO as the mic
			// model. Their receivers are TC4BIOC60, C70 and C90.
			b.m_Style = TInstrumentStyle.BIO;

			b.m_MicModel = TMicReceiverModels.TC4BIO;
			b.m_ReceiverModel = TMicReceiverModels.TC4BIOC60;
			b.m_PowerMatrix = TPowerMatrix.P1210;
			a_ProductStyleList.Add(b.Clone());

			b = new TProductStyleInfo();
			// Style 2_APX appears twice in a row, once with C_ID_PRODUCT_550 and once with
			// C_ID_PRODUCT_551. The product ID is what separates these short entries.
			b.m_StyleIDs = new List<ushort>() { TKernelConst.C_ID_STYLE_2_APX };
			b.m_ProductID = TKernelConst.C_ID_PRODUCT_550;
			a_ProductStyleList.Add(b.Clone());

			b = new TProductStyleInfo();
			b.m_StyleIDs = new List<ushort>() { TKernelConst.C_ID_STYLE_12_APX};
			b.m_ProductID = TKernelConst.C_ID_PRODUCT_INTUNE;
			b.m_ManID = TKernelConst.C_ID_MAN_ELLEVEL;
			b.m_BrandID = TKernelConst.C_ID_BRAND_GENERIC;
			b.m_Style = TInstrumentStyle.CHARM;

			b.m_MicModel = TMicReceiverModels.TC4BIO;
			b.m_ReceiverModel = TMicReceiverModels.TC4BIOC70;
			b.m_PowerMatrix = TPowerMatrix.P1210;
			a_ProductStyleList.Add(b.Clone());

			b = new TProductStyleInfo();
			b.m_StyleIDs = new List<ushort>() { TKernelConst.C_ID_STYLE_2_APX };
			b.m_ProductID = TKernelConst.C_ID_PRODUCT_551;
			a_ProductStyleList.Add(b.Clone());

			b = new TProductStyleInfo();
			b.m_StyleIDs = new List<ushort>() { TKernelConst.C_ID_STYLE_13_APX};
			b.m_ProductID = TKernelConst.C_ID_PRODUCT_INTUNE;
			b.m_ManID = TKernelConst.C_ID_MAN_ELLEVEL;
			b.m_BrandID = TKernelConst.C_ID_BRAND_GENERIC;
			b.m_Style = TInstrumentStyle.CHARM;

			b.m_MicModel = TMicReceiverModels.TC4BIO;
			b.m_ReceiverModel = TMicReceiverModels.TC4BIOC90;
			b.m_PowerMatrix = TPowerMatrix.P312;
			a_ProductStyleList.Add(b.Clone());


			b = new TProductStyleInfo();
			// The MEDBTE entry reuses the hardware set of the "DM" pairs: TC4BTE mic, TC4BTEC40
			// receiver and P1210.
			b.m_StyleIDs = new List<ushort>() { TKernelConst.C_ID_STYLE_3_APX};
			b.m_ProductID = TKernelConst.C_ID_PRODUCT_INTUNE;
			b.m_ManID = TKernelConst.C_ID_MAN_ELLEVEL;
			b.m_BrandID = TKernelConst.C_ID_BRAND_GENERIC;
			b.m_Style = TInstrumentStyle.MEDBTE;

			b.m_MicModel = TMicReceiverModels.TC4BTE;
			b.m_ReceiverModel = TMicReceiverModels.TC4BTEC40;
			b.m_PowerMatrix = TPowerMatrix.P1210;
			
			a_ProductStyleList.Add(b.Clone());

			b = new TProductStyleInfo();
			// Both short entries for C_ID_PRODUCT_OTICONAX10 differ only in style ID, 0 versus
			// 7_APX.
			b.m_StyleIDs = new List<ushort>() { TKernelConst.C_ID_STYLE_0 };
			b.m_ProductID = TKernelConst.C_ID_PRODUCT_OTICONAX10;
			a_ProductStyleList.Add(b.Clone());


			b = new TProductStyleInfo();
			b.m_StyleIDs = new List<ushort>() { TKernelConst.C_ID_STYLE_7_APX          };
			b.m_ProductID = TKernelConst.C_ID_PRODUCT_OTICONAX10;
			a_ProductStyleList.Add(b.Clone());


			b = new TProductStyleInfo();
			b.m_StyleIDs = new List<ushort>() { TKernelConst.C_ID_STYLE_14_APX};
			b.m_ProductID = TKernelConst.C_ID_PRODUCT_INTUNE;
			b.m_ManID = TKernelConst.C_ID_MAN_ELLEVEL;
			b.m_BrandID = TKernelConst.C_ID_BRAND_GENERIC;
			// The two AMP entries are the only ones with power matrix P13, and both use TC4BTEAMP.
			// Their style IDs, 14_APX and 15_APX, also belong to the CTE "VC" and MC-RIC "DM"
			// entries above.
			b.m_Style = TInstrumentStyle.AMP;

			b.m_MicModel = TMicReceiverModels.TC4BTE;
			b.m_ReceiverModel = TMicReceiverModels.TC4BTEAMP; //AMP old
			b.m_PowerMatrix = TPowerMatrix.P13;

			a_ProductStyleList.Add(b.Clone());

			b = new TProductStyleInfo();
			b.m_StyleIDs = new List<ushort>() { TKernelConst.C_ID_STYLE_15_APX};
			b.m_ProductID = TKernelConst.C_ID_PRODUCT_INTUNE;
			b.m_ManID = TKernelConst.C_ID_MAN_ELLEVEL;
			b.m_BrandID = TKernelConst.C_ID_BRAND_GENERIC;
			b.m_Style = TInstrumentStyle.AMP;

			b.m_MicModel = TMicReceiverModels.TC4BTE;
			b.m_ReceiverModel = TMicReceiverModels.TC4BTEAMP;
			b.m_PowerMatrix = TPowerMatrix.P13;
			a_ProductStyleList.Add(b.Clone());

			b = new TProductStyleInfo();
			b.m_StyleIDs = new List<ushort>() { TKernelConst.C_ID_STYLE_0 };
			b.m_ProductID = TKernelConst.C_ID_PRODUCT_UNKNOWN_532;
			a_ProductStyleList.Add(b.Clone());

			b = new TProductStyleInfo();
			b.m_StyleIDs = new List<ushort>() { TKernelConst.C_ID_STYLE_16_APX};
			b.m_ProductID = TKernelConst.C_ID_PRODUCT_INTUNE;
			b.m_ManID = TKernelConst.C_ID_MAN_ELLEVEL;
			b.m_BrandID = TKernelConst.C_ID_BRAND_GENERIC;
			// PHONAK is the only entry with the PZE power matrix and the TC4BTEPHONAK receiver.
			b.m_Style = TInstrumentStyle.PHONAK;

			b.m_MicModel = TMicReceiverModels.TC4BTE;
			b.m_ReceiverModel = TMicReceiverModels.TC4BTEPHONAK;
			b.m_PowerMatrix = TPowerMatrix.PZE;
			a_ProductStyleList.Add(b.Clone());

			b = new TProductStyleInfo();
			// C_ID_PRODUCT_SONICLIFE100E gets three short entries, with styles 6_APX, 10_APX and
			// 20_APX. SetAdditionalProductInfo marks this product as having a built-in directional
			// mic, whichever of them is chosen.
			b.m_StyleIDs = new List<ushort>() { TKernelConst.C_ID_STYLE_6_APX          };
			b.m_ProductID = TKernelConst.C_ID_PRODUCT_SONICLIFE100E;
			a_ProductStyleList.Add(b.Clone());

			b = new TProductStyleInfo();
			b.m_StyleIDs = new List<ushort>() { TKernelConst.C_ID_STYLE_9     };
			b.m_ProductID = TKernelConst.C_ID_PRODUCT_INTUNE;
			b.m_ManID = TKernelConst.C_ID_MAN_ELLEVEL;
			b.m_BrandID = TKernelConst.C_ID_BRAND_GENERIC;
			// The TEL entry is the only one with TC4TEL as mic model.
			b.m_Style = TInstrumentStyle.TEL;

			b.m_MicModel = TMicReceiverModels.TC4TEL;
			b.m_ReceiverModel = TMicReceiverModels.TC4TELTPHO; //NB This is not used for TEL devices. TC4TELTIA and TPHO will provide replacement instrument to the customer. A Dynamic setting exists for the custimization.
			b.m_PowerMatrix = TPowerMatrix.P1210; //No P13


			// The TEL entry is the only one that sets m_Tubing. All other entries leave tubing at
			// its default.
			b.m_Tubing = TTubingType.NOTUBE;
			a_ProductStyleList.Add(b.Clone());

			b = new TProductStyleInfo();
			b.m_StyleIDs = new List<ushort>() { TKernelConst.C_ID_STYLE_10_APX          };
			b.m_ProductID = TKernelConst.C_ID_PRODUCT_SONICLIFE100E;
			a_ProductStyleList.Add(b.Clone());

			b = new TProductStyleInfo();
			b.m_StyleIDs = new List<ushort>() { TKernelConst.C_ID_STYLE_20_APX          };
			b.m_ProductID = TKernelConst.C_ID_PRODUCT_SONICLIFE100E;
			a_ProductStyleList.Add(b.Clone());

			b = new TProductStyleInfo();
			// The last entry is the only full entry whose product is C_ID_PRODUCT_SONIC2 rather
			// than C_ID_PRODUCT_INTUNE. It uses the same model, TC4BTE, for both mic and receiver
			// and the PPG power matrix. Selecting it makes SetAdditionalProductInfo disable
			// "ExternalVC".
			b.m_StyleIDs = new List<ushort>() { TKernelConst.C_ID_STYLE_4     };
			b.m_ProductID = TKernelConst.C_ID_PRODUCT_SONIC2;
			b.m_ManID = TKernelConst.C_ID_MAN_ELLEVEL;
			b.m_BrandID = TKernelConst.C_ID_BRAND_GENERIC;
			b.m_Style = TInstrumentStyle.SICBTE;

			b.m_MicModel = TMicReceiverModels.TC4BTE;
			b.m_ReceiverModel = TMicReceiverModels.TC4BTE;
			b.m_PowerMatrix = TPowerMatrix.PPG;

			a_ProductStyleList.Add(b.Clone());

			//-----------------------------------------------
			// END Create ProductListStyle
			//-----------------------------------------------
		}


		//-------------------------------------------------------------------------------------------------
		protected override TParameterList Lib_LoadMemoryParameters(TProductStyleInfo a_ProductStyleInfo)
		{
			// Stores a clone of the list that SetMemoryParameters returns, not the returned object
			// itself. The config and custom lists are left as they are, so this method assumes an
			// earlier Lib_UpdateProductStyleInfo call has filled them.
			m_ParametersMemory = (TParameterList)SetMemoryParameters(a_ProductStyleInfo).Clone();

			// The product step runs before the style step, matching the order in the full update
			// path.
			SetAdditionalProductInfo(a_ProductStyleInfo);
			SetAdditionalStyleInfo(a_ProductStyleInfo);

			// Update runs after SetAdditionalProductInfo, so it sees any status change made there.
			// For example, for C_ID_PRODUCT_INTUNE, "AdaptiveDir" has just had SetStatus(false,
			// false) applied. The indexer on m_ParametersCustom needs that list to exist and
			// contain this name.
			m_ParametersCustom["AdaptiveDir"].Update();
			return m_ParametersMemory;
		}


		//-------------------------------------------------------------------------------------------------
		protected override TProductStyleInfo Lib_UpdateProductStyleInfo(TProductStyleList a_ProductStyleList, ushort a_ProductStyle)
		{
			// The new instance is overwritten at once by the list lookup. If the lookup yields
			// null, the overload below substitutes its default entry, and that default is what the
			// caller gets back.
			TProductStyleInfo m_ProductStyleInfo = new TProductStyleInfo();
			m_ProductStyleInfo = a_ProductStyleList[a_ProductStyle];

			return Lib_UpdateProductStyleInfo(m_ProductStyleInfo);
		}


		//-------------------------------------------------------------------------------------------------
		protected override TProductStyleInfo Lib_UpdateProductStyleInfo(TProductStyleInfo a_ProductStyleInfo)
		{

			//---------------------------- additional safety in this lib code
			if (a_ProductStyleInfo == null)
			{
				// Fallback entry for null input: undefined product and style, style ID 0, TC4BTE
				// mic and TC4BTEC50 receiver. The power matrix and tubing keep their defaults. The
				// caller receives this new object through the return value.
				a_ProductStyleInfo = new TProductStyleInfo();
				a_ProductStyleInfo.m_ProductID = TKernelConst.C_ID_PRODUCT_UNDEFINED;
				a_ProductStyleInfo.m_ManID = TKernelConst.C_ID_MAN_ELLEVEL;
				a_ProductStyleInfo.m_BrandID = TKernelConst.C_ID_BRAND_GENERIC;
				a_ProductStyleInfo.m_Style = TInstrumentStyle.Undefined;
				a_ProductStyleInfo.m_MicModel = TMicReceiverModels.TC4BTE;
				a_ProductStyleInfo.m_ReceiverModel = TMicReceiverModels.TC4BTEC50;

				a_ProductStyleInfo.m_StyleIDs = new List<ushort>() { TKernelConst.C_ID_STYLE_0 };
			}

			// Runs before any parameter list is rebuilt.
			GetInstrumentStyleList();


			// All three lists are replaced before the additional-info steps.
			// SetAdditionalProductInfo reads m_ParametersCustom for INTUNE and m_ParametersConfig
			// for SONIC2, so moving those steps above these assignments would make them act on the
			// previous product's lists.
			m_ParametersMemory = (TParameterList)SetMemoryParameters(a_ProductStyleInfo).Clone();
			m_ParametersConfig = (TParameterList)SetConfigParameters(a_ProductStyleInfo).Clone();
			m_ParametersCustom = (TParameterList)SetCustomParameters(a_ProductStyleInfo).Clone();

			// The product step comes first and the style step second, the same order used in
			// Lib_LoadMemoryParameters.
			SetAdditionalProductInfo(a_ProductStyleInfo);
			SetAdditionalStyleInfo(a_ProductStyleInfo);

			return a_ProductStyleInfo;
		}

		#endregion Overrides

		#region Local methods
		//--------------------------------------------------------------------------------
		// Local methods
		//--------------------------------------------------------------------------------
		private void SetAdditionalProductInfo(TProductStyleInfo a_ProductStyleInfo)
		{
			// When input filtering is on, the Input_mux choices are cut down to six. This uses
			// m_Parameters, not the memory, config or custom lists rebuilt above.
			if (m_FilterInputValues)
			{
				// Set value strings input mic validation
				TParameter p = m_Parameters[TParamName.Input_mux];
				// Labels and values are paired by position, so both lists must keep the same order
				// and length. The first label, rsMicrophoneAbbrev, maps to cInputTypeMIC, and the
				// last, rsMic1Telecoil, maps to cInputTypeMIC1_TELECOIL.
				List<string> strArray = new List<string>() { Resources.rsMicrophoneAbbrev,
					Resources.rsTelecoil, Resources.rsCardioid, Resources.rsSuperCardioid,
					Resources.rsHyperCardioid, Resources.rsMic1Telecoil };
				List<ushort> valueArray = new List<ushort>() { TcBase.cInputTypeMIC,
					TcBase.cInputTypeTELECOIL, TcBase.cInputTypeCARDIOID,
					TcBase.cInputTypeSUPER_CARDIOID, TcBase.cInputTypeHYPER_CARDIOID,
					TcBase.cInputTypeMIC1_TELECOIL };
				p.FilterDisplayValues(strArray, valueArray, false, -1);
			}

			// Products not named in a case pass through unchanged. m_HasBuiltInDirectionalMic is
			// only ever set to true here, never reset to false. A true value from an earlier
			// product therefore stays in place when the next product has no case.
			switch (a_ProductStyleInfo.m_ProductID)
			{
				case TKernelConst.C_ID_PRODUCT_375MIC2:
				case TKernelConst.C_ID_PRODUCT_375:
				case TKernelConst.C_ID_PRODUCT_SONICLIFE100E:
					// C_ID_PRODUCT_375MIC2, C_ID_PRODUCT_375 and C_ID_PRODUCT_SONICLIFE100E share
					// this branch. Of these, only SONICLIFE100E has entries in the list built by
					// Lib_CreateProductList.
					m_HasBuiltInDirectionalMic = true;
					break;
				case TKernelConst.C_ID_PRODUCT_INTUNE:
					// For the INTUNE product, "AdaptiveDir" in the custom list gets
					// SetStatus(false, false). Lib_LoadMemoryParameters then calls Update on this
					// same parameter.
					m_ParametersCustom["AdaptiveDir"].SetStatus(false, false);
					break;
				case TKernelConst.C_ID_PRODUCT_SONIC2:

					m_HasBuiltInDirectionalMic = true;
					// SONIC2 sets the directional-mic flag like the branch above, and also applies
					// SetStatus(false, false) to "ExternalVC" in the config list.
					m_ParametersConfig["ExternalVC"].SetStatus(false, false);
					break;
			}
		}
		#endregion
	}
}
