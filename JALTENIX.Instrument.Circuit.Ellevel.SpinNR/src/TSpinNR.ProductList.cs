/*
 * Fills the circuit's product style table. The override discards whatever list the caller passed,
 * calls CreateParametersAndHistoryList, and then appends one TProductStyleInfo per style ID. Each
 * row ties a single style ID to a product, an instrument style, a microphone model, a receiver
 * model and a power matrix. Every row has manufacturer 14 and brand 0, and a tubing type is set on
 * every Tube and Closed row and on no other. Most rows come in triples for TwinkleField1, ToyBox1
 * and ToyBox2 that share hardware and differ only in product and style ID. The 53 style IDs run
 * from 1 to 56 without a repeat, leaving out 16, 17 and 49.
 */
using System.Collections.Generic;
using JALTENIX.App.Types;
using JALTENIX.Instrument.Circuit.Ellevel.Base;

namespace JALTENIX.Instrument.Circuit.Ellevel.SpinNR
{
    /// <summary>
    /// Circuit-specific override of the base class that supplies the style table for this
    /// noise-reduction family. Everything else it needs comes from TEllevelBase.
    /// </summary>
    public partial class TSpinNR : TEllevelBase
    {
        /// <summary>
        /// The ref parameter lets the caller's variable end up holding the freshly built table. The
        /// incoming value is never read, so passing null or an old list gives the same result. Each
        /// style ID is given in one Add call only, so a search of this table by style ID can match
        /// at most one row. The rows keep the order of the Add calls.
        /// </summary>
        protected override void Lib_CreateProductList(ref TProductStyleList a_ProductStyleList)
        {
            // A new list is built on every call rather than appending to the one passed in.
            // Calling the method twice therefore yields two separate tables with the same 53 rows,
            // not one table with duplicates.
            a_ProductStyleList = new TProductStyleList();
            // Runs before any row is added and again on every call. It takes no argument and
            // nothing it returns is used, so the rows below do not depend on it.
            CreateParametersAndHistoryList();

            //Point Of Ear
			// RIC 3
			a_ProductStyleList.Add(new TProductStyleInfo{m_StyleIDs = new List<ushort>(){03}, m_ProductID = TProductID.TwinkleField1, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.POE, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels._296_502_5H_RIC_III_MR9_FE, m_PowerMatrix = TPowerMatrix.Power1});
			// ToyBox1 copy of the RIC 3 row above: the same HA9000P1AC microphone, RIC III
			// receiver and Power1, but style 34.
			a_ProductStyleList.Add(new TProductStyleInfo { m_StyleIDs = new List<ushort>() { 34 }, m_ProductID = TProductID.ToyBox1, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.POE, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels._296_502_5H_RIC_III_MR9_FE, m_PowerMatrix = TPowerMatrix.Power1 });
		    // ToyBox2 copy of the RIC 3 row under style 20. Across the triples, ToyBox2 rows take
		    // IDs 19 to 32, and ToyBox1 rows take 33 to 46 plus 50. TwinkleField1 rows take 1 to
		    // 15 except 14, plus 51.
		    a_ProductStyleList.Add(new TProductStyleInfo { m_StyleIDs = new List<ushort>() { 20 }, m_ProductID = TProductID.ToyBox2, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.POE, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels._296_502_5H_RIC_III_MR9_FE, m_PowerMatrix = TPowerMatrix.Power1 });
		   
			
			// RIC 12
			a_ProductStyleList.Add(new TProductStyleInfo{m_StyleIDs = new List<ushort>(){04}, m_ProductID = TProductID.TwinkleField1, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.POE, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels.Plotter2_295_50xs_RIC_12_FE_BL_Cable, m_PowerMatrix = TPowerMatrix.Power3});
			// Every row with the Plotter2 RIC 12 receiver uses Power3, while every row with the
			// RIC III receiver uses Power1. This ToyBox1 row, style 35, follows the same pairing.
			a_ProductStyleList.Add(new TProductStyleInfo { m_StyleIDs = new List<ushort>() { 35 }, m_ProductID = TProductID.ToyBox1, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.POE, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels.Plotter2_295_50xs_RIC_12_FE_BL_Cable, m_PowerMatrix = TPowerMatrix.Power3 });
			// ToyBox2 version of RIC 12 under style 21, with the same receiver and Power3 as its
			// two siblings.
			a_ProductStyleList.Add(new TProductStyleInfo { m_StyleIDs = new List<ushort>() { 21 }, m_ProductID = TProductID.ToyBox2, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.POE, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels.Plotter2_295_50xs_RIC_12_FE_BL_Cable, m_PowerMatrix = TPowerMatrix.Power3 });
			//CIC
			// CIC 2
			a_ProductStyleList.Add(new TProductStyleInfo{m_StyleIDs = new List<ushort>(){15}, m_ProductID = TProductID.TwinkleField1, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.CIC, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels._296_502_5H_RIC_III_MR9_FE, m_PowerMatrix = TPowerMatrix.Power1});
			// The CIC rows reuse the RIC III receiver and Power1 of the RIC 3 rows and differ from
			// them only in m_Style. Only the style ID and m_Style tell style 33 apart from style
			// 34.
			a_ProductStyleList.Add(new TProductStyleInfo { m_StyleIDs = new List<ushort>() { 33 }, m_ProductID = TProductID.ToyBox1, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.CIC, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels._296_502_5H_RIC_III_MR9_FE, m_PowerMatrix = TPowerMatrix.Power1 });
			// ToyBox2 CIC row, style 19, which is the lowest ID any ToyBox2 row uses.
			a_ProductStyleList.Add(new TProductStyleInfo { m_StyleIDs = new List<ushort>() { 19 }, m_ProductID = TProductID.ToyBox2, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.CIC, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels._296_502_5H_RIC_III_MR9_FE, m_PowerMatrix = TPowerMatrix.Power1 });
			// The headings group the rows loosely. Under the same CIC heading, this row and the
			// next five carry m_Style HalfShell, and the six after them carry MiniCanal, so
			// m_Style is what decides the style.
			a_ProductStyleList.Add(new TProductStyleInfo{m_StyleIDs = new List<ushort>(){09}, m_ProductID = TProductID.TwinkleField1, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.HalfShell, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels._296_502_5H_RIC_III_MR9_FE, m_PowerMatrix = TPowerMatrix.Power1});
			// ToyBox1 HalfShell row with the RIC III receiver and Power1, style 38.
			a_ProductStyleList.Add(new TProductStyleInfo { m_StyleIDs = new List<ushort>() { 38 }, m_ProductID = TProductID.ToyBox1, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.HalfShell, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels._296_502_5H_RIC_III_MR9_FE, m_PowerMatrix = TPowerMatrix.Power1 });
			// ToyBox2 HalfShell row, style 24, with the same hardware as styles 9 and 38.
			a_ProductStyleList.Add(new TProductStyleInfo { m_StyleIDs = new List<ushort>() { 24 }, m_ProductID = TProductID.ToyBox2, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.HalfShell, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels._296_502_5H_RIC_III_MR9_FE, m_PowerMatrix = TPowerMatrix.Power1 });
			// Second HalfShell triple: the receiver switches to Plotter2 RIC 12 and the power
			// matrix to Power3, matching the RIC 12 pairing. TwinkleField1 takes style 10.
			a_ProductStyleList.Add(new TProductStyleInfo{m_StyleIDs = new List<ushort>(){10}, m_ProductID = TProductID.TwinkleField1, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.HalfShell, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels.Plotter2_295_50xs_RIC_12_FE_BL_Cable, m_PowerMatrix = TPowerMatrix.Power3});
			// ToyBox1 HalfShell row with Plotter2 and Power3, style 39.
			a_ProductStyleList.Add(new TProductStyleInfo { m_StyleIDs = new List<ushort>() { 39 }, m_ProductID = TProductID.ToyBox1, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.HalfShell, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels.Plotter2_295_50xs_RIC_12_FE_BL_Cable, m_PowerMatrix = TPowerMatrix.Power3 });
			// ToyBox2 HalfShell row with Plotter2 and Power3, style 25.
			a_ProductStyleList.Add(new TProductStyleInfo { m_StyleIDs = new List<ushort>() { 25 }, m_ProductID = TProductID.ToyBox2, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.HalfShell, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels.Plotter2_295_50xs_RIC_12_FE_BL_Cable, m_PowerMatrix = TPowerMatrix.Power3 });
			// MiniCanal triple with the RIC III receiver and Power1. Its style IDs are 7, 36 and
			// 22 across TwinkleField1, ToyBox1 and ToyBox2.
			a_ProductStyleList.Add(new TProductStyleInfo{m_StyleIDs = new List<ushort>(){07}, m_ProductID = TProductID.TwinkleField1, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.MiniCanal, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels._296_502_5H_RIC_III_MR9_FE, m_PowerMatrix = TPowerMatrix.Power1});
			// ToyBox1 MiniCanal row, style 36, with the same hardware as style 7.
			a_ProductStyleList.Add(new TProductStyleInfo { m_StyleIDs = new List<ushort>() { 36 }, m_ProductID = TProductID.ToyBox1, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.MiniCanal, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels._296_502_5H_RIC_III_MR9_FE, m_PowerMatrix = TPowerMatrix.Power1 });
			// ToyBox2 MiniCanal row, style 22.
			a_ProductStyleList.Add(new TProductStyleInfo { m_StyleIDs = new List<ushort>() { 22 }, m_ProductID = TProductID.ToyBox2, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.MiniCanal, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels._296_502_5H_RIC_III_MR9_FE, m_PowerMatrix = TPowerMatrix.Power1 });
			// MiniCanal triple with the Plotter2 receiver and Power3, using styles 8, 37 and 23.
			a_ProductStyleList.Add(new TProductStyleInfo{m_StyleIDs = new List<ushort>(){08}, m_ProductID = TProductID.TwinkleField1, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.MiniCanal, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels.Plotter2_295_50xs_RIC_12_FE_BL_Cable, m_PowerMatrix = TPowerMatrix.Power3});
			// ToyBox1 MiniCanal row with Plotter2, style 37.
			a_ProductStyleList.Add(new TProductStyleInfo { m_StyleIDs = new List<ushort>() { 37 }, m_ProductID = TProductID.ToyBox1, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.MiniCanal, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels.Plotter2_295_50xs_RIC_12_FE_BL_Cable, m_PowerMatrix = TPowerMatrix.Power3 });
			// ToyBox2 MiniCanal row with Plotter2, style 23. It closes the block of rows grouped
			// under the CIC heading.
			a_ProductStyleList.Add(new TProductStyleInfo { m_StyleIDs = new List<ushort>() { 23 }, m_ProductID = TProductID.ToyBox2, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.MiniCanal, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels.Plotter2_295_50xs_RIC_12_FE_BL_Cable, m_PowerMatrix = TPowerMatrix.Power3 });
			// ITE 9
			a_ProductStyleList.Add(new TProductStyleInfo{m_StyleIDs = new List<ushort>(){05}, m_ProductID = TProductID.TwinkleField1, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.FullShell, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels._296_502_5H_RIC_III_MR9_FE, m_PowerMatrix = TPowerMatrix.Power1});
			// ToyBox1 FullShell row, style 40, with the RIC III receiver and Power1 like the
			// TwinkleField1 row with style 5.
			a_ProductStyleList.Add(new TProductStyleInfo { m_StyleIDs = new List<ushort>() { 40 }, m_ProductID = TProductID.ToyBox1, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.FullShell, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels._296_502_5H_RIC_III_MR9_FE, m_PowerMatrix = TPowerMatrix.Power1 });
			// ToyBox2 FullShell row, style 26.
			a_ProductStyleList.Add(new TProductStyleInfo { m_StyleIDs = new List<ushort>() { 26 }, m_ProductID = TProductID.ToyBox2, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.FullShell, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels._296_502_5H_RIC_III_MR9_FE, m_PowerMatrix = TPowerMatrix.Power1 });
			// ITE 10
			a_ProductStyleList.Add(new TProductStyleInfo{m_StyleIDs = new List<ushort>(){06}, m_ProductID = TProductID.TwinkleField1, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.FullShell, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels.Plotter2_295_50xs_RIC_12_FE_BL_Cable, m_PowerMatrix = TPowerMatrix.Power3});
			// ToyBox1 FullShell row with the Plotter2 receiver and Power3, style 41.
			a_ProductStyleList.Add(new TProductStyleInfo { m_StyleIDs = new List<ushort>() { 41 }, m_ProductID = TProductID.ToyBox1, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.FullShell, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels.Plotter2_295_50xs_RIC_12_FE_BL_Cable, m_PowerMatrix = TPowerMatrix.Power3 });
			// ToyBox2 FullShell row with Plotter2 and Power3, style 27.
			a_ProductStyleList.Add(new TProductStyleInfo { m_StyleIDs = new List<ushort>() { 27 }, m_ProductID = TProductID.ToyBox2, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.FullShell, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels.Plotter2_295_50xs_RIC_12_FE_BL_Cable, m_PowerMatrix = TPowerMatrix.Power3 });
			// Under the ITE 10 heading, the rows from here on are RIC, ITC, BTE and ITE_MICRO
			// styles. This first RIC triple uses the RIC_I miniloop receiver with Power1, starting
			// at style 1.
			a_ProductStyleList.Add(new TProductStyleInfo{m_StyleIDs = new List<ushort>(){01}, m_ProductID = TProductID.TwinkleField1, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.RIC, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels.RIC_I_295_15P_RIC_1_FE_Miniloop_Cable, m_PowerMatrix = TPowerMatrix.Power1});
			// ToyBox1 RIC row with the miniloop receiver, style 42.
			a_ProductStyleList.Add(new TProductStyleInfo { m_StyleIDs = new List<ushort>() { 42 }, m_ProductID = TProductID.ToyBox1, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.RIC, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels.RIC_I_295_15P_RIC_1_FE_Miniloop_Cable, m_PowerMatrix = TPowerMatrix.Power1 });
			// ToyBox2 RIC row with the miniloop receiver, style 28.
			a_ProductStyleList.Add(new TProductStyleInfo { m_StyleIDs = new List<ushort>() { 28 }, m_ProductID = TProductID.ToyBox2, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.RIC, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels.RIC_I_295_15P_RIC_1_FE_Miniloop_Cable, m_PowerMatrix = TPowerMatrix.Power1 });
			// Second RIC triple: the WILSON RIC 2 receiver with Power3, using styles 2, 43 and 29.
			a_ProductStyleList.Add(new TProductStyleInfo{m_StyleIDs = new List<ushort>(){02}, m_ProductID = TProductID.TwinkleField1, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.RIC, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels.WILSON_I_295_30D_RIC_2_FE_BL_Cable, m_PowerMatrix = TPowerMatrix.Power3});
			// ToyBox1 RIC row with the RIC 2 receiver and Power3, style 43.
			a_ProductStyleList.Add(new TProductStyleInfo { m_StyleIDs = new List<ushort>() { 43 }, m_ProductID = TProductID.ToyBox1, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.RIC, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels.WILSON_I_295_30D_RIC_2_FE_BL_Cable, m_PowerMatrix = TPowerMatrix.Power3 });
			// ToyBox2 RIC row with the RIC 2 receiver and Power3, style 29.
			a_ProductStyleList.Add(new TProductStyleInfo { m_StyleIDs = new List<ushort>() { 29 }, m_ProductID = TProductID.ToyBox2, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.RIC, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels.WILSON_I_295_30D_RIC_2_FE_BL_Cable, m_PowerMatrix = TPowerMatrix.Power3 });
			// ITC triple with the flat-cable WILSON receiver and Power1, using styles 11, 44 and
			// 30.
			a_ProductStyleList.Add(new TProductStyleInfo{m_StyleIDs = new List<ushort>(){11}, m_ProductID = TProductID.TwinkleField1, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.ITC, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels.WILSON_I_295_50D_ITC_2_bl_3_AM_FE_BL_flat_cable, m_PowerMatrix = TPowerMatrix.Power1});
			// ToyBox1 ITC row, style 44.
			a_ProductStyleList.Add(new TProductStyleInfo { m_StyleIDs = new List<ushort>() { 44 }, m_ProductID = TProductID.ToyBox1, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.ITC, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels.WILSON_I_295_50D_ITC_2_bl_3_AM_FE_BL_flat_cable, m_PowerMatrix = TPowerMatrix.Power1 });
			// ToyBox2 ITC row, style 30.
			a_ProductStyleList.Add(new TProductStyleInfo { m_StyleIDs = new List<ushort>() { 30 }, m_ProductID = TProductID.ToyBox2, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.ITC, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels.WILSON_I_295_50D_ITC_2_bl_3_AM_FE_BL_flat_cable, m_PowerMatrix = TPowerMatrix.Power1 });
			// BTE triple with the _270G receiver and Power1, using styles 13, 46 and 32. The final
			// Flx4 row, style 56, repeats exactly this hardware.
			a_ProductStyleList.Add(new TProductStyleInfo{m_StyleIDs = new List<ushort>(){13}, m_ProductID = TProductID.TwinkleField1, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.BTE, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels._270G, m_PowerMatrix = TPowerMatrix.Power1});
			// ToyBox1 BTE row, style 46, which is the highest ID in the ToyBox1 triples.
			a_ProductStyleList.Add(new TProductStyleInfo { m_StyleIDs = new List<ushort>() { 46 }, m_ProductID = TProductID.ToyBox1, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.BTE, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels._270G, m_PowerMatrix = TPowerMatrix.Power1 });
			// ToyBox2 BTE row, style 32, which is the highest ID any ToyBox2 row uses.
			a_ProductStyleList.Add(new TProductStyleInfo { m_StyleIDs = new List<ushort>() { 32 }, m_ProductID = TProductID.ToyBox2, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.BTE, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels._270G, m_PowerMatrix = TPowerMatrix.Power1 });
			// Unlike the rows above, m_MicModel here holds WILSON_I_295_35D_RIC_3_FEBL_cable
			// rather than an HA9000 model, paired with the _270_Micro receiver. The Closed row
			// with style 47 uses the same microphone value.
			a_ProductStyleList.Add(new TProductStyleInfo{m_StyleIDs = new List<ushort>(){12}, m_ProductID = TProductID.TwinkleField1, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.ITE_MICRO, m_MicModel = TMicReceiverModels.WILSON_I_295_35D_RIC_3_FEBL_cable, m_ReceiverModel = TMicReceiverModels._270_Micro, m_PowerMatrix = TPowerMatrix.Power1});
			// ToyBox1 ITE_MICRO row, style 45, with the same microphone and receiver pairing.
			a_ProductStyleList.Add(new TProductStyleInfo { m_StyleIDs = new List<ushort>() { 45 }, m_ProductID = TProductID.ToyBox1, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.ITE_MICRO, m_MicModel = TMicReceiverModels.WILSON_I_295_35D_RIC_3_FEBL_cable, m_ReceiverModel = TMicReceiverModels._270_Micro, m_PowerMatrix = TPowerMatrix.Power1 });
			// ToyBox2 ITE_MICRO row, style 31. This ends the TwinkleField1, ToyBox1 and ToyBox2
			// triples.
			a_ProductStyleList.Add(new TProductStyleInfo { m_StyleIDs = new List<ushort>() { 31 }, m_ProductID = TProductID.ToyBox2, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.ITE_MICRO, m_MicModel = TMicReceiverModels.WILSON_I_295_35D_RIC_3_FEBL_cable, m_ReceiverModel = TMicReceiverModels._270_Micro, m_PowerMatrix = TPowerMatrix.Power1 });
			//Tube
			//[YGT8]295_17CC_RIC_12P_BL_HF_Dome
			a_ProductStyleList.Add(new TProductStyleInfo{m_StyleIDs = new List<ushort>(){14}, m_ProductID = TProductID.Mombasa6, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.Tube, m_Tubing = TTubingType.Medium, m_MicModel = TMicReceiverModels.HA9000P3AC, m_ReceiverModel = TMicReceiverModels._295_17CC_RIC_12P_BL_HF_Dome, m_PowerMatrix = TPowerMatrix.Power1});
			// Madagascar6 row, style 18, with the same Tube style, Medium tubing, HA9000P3AC
			// microphone and dome receiver as the Mombasa6 row with style 14. IDs 16 and 17
			// between them are not used by any row.
			a_ProductStyleList.Add(new TProductStyleInfo { m_StyleIDs = new List<ushort>() { 18 }, m_ProductID = TProductID.Madagascar6, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.Tube, m_Tubing = TTubingType.Medium, m_MicModel = TMicReceiverModels.HA9000P3AC, m_ReceiverModel = TMicReceiverModels._295_17CC_RIC_12P_BL_HF_Dome, m_PowerMatrix = TPowerMatrix.Power1 });
			//[YGT8]905_17CC_RIC_5P_AM_Dome
			a_ProductStyleList.Add(new TProductStyleInfo{m_StyleIDs = new List<ushort>(){47}, m_ProductID = TProductID.Mombasa8, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.Closed, m_MicModel = TMicReceiverModels.WILSON_I_295_35D_RIC_3_FEBL_cable, m_ReceiverModel = TMicReceiverModels.TP6_001_Retainer_295CC_Tube_n_TIA_32mm_bellyplate_10mm_post, m_PowerMatrix = TPowerMatrix.Power1, m_Tubing = TTubingType.Medium});
			// Madagascar8 is a Tube row, style 48, with HA9000P4AC and the 905 dome receiver. The
			// Mombasa8 row before it is Closed with a TP6 retainer, so this pair differs in style,
			// microphone and receiver, unlike the 6 pair.
			a_ProductStyleList.Add(new TProductStyleInfo { m_StyleIDs = new List<ushort>() { 48 }, m_ProductID = TProductID.Madagascar8, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.Tube, m_MicModel = TMicReceiverModels.HA9000P4AC, m_ReceiverModel = TMicReceiverModels._905_17CC_RIC_5P_AM_Dome, m_PowerMatrix = TPowerMatrix.Power1, m_Tubing = TTubingType.Medium });
			// MiniCIC row for TwinkleField1, style 51. This row and the next are the only rows
			// with Power4.
			a_ProductStyleList.Add(new TProductStyleInfo{m_StyleIDs = new List<ushort>(){51}, m_ProductID = TProductID.TwinkleField1, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.MiniCIC, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels.WILSON_CIC_295_33_CIC_1_FE_TIN_1_WIW_composite_case, m_PowerMatrix = TPowerMatrix.Power4});
			// ToyBox1 MiniCIC row, style 50, with the same CIC receiver and Power4. No ToyBox2
			// MiniCIC row follows, and 49 is left unused.
			a_ProductStyleList.Add(new TProductStyleInfo { m_StyleIDs = new List<ushort>() { 50 }, m_ProductID = TProductID.ToyBox1, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.MiniCIC, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels.WILSON_CIC_295_33_CIC_1_FE_TIN_1_WIW_composite_case, m_PowerMatrix = TPowerMatrix.Power4 });
			// TwinkleField2 Tube row, style 52, with the HA9000P2AC microphone, the TT_001
			// retainer receiver and Medium tubing.
			a_ProductStyleList.Add(new TProductStyleInfo{m_StyleIDs = new List<ushort>(){52}, m_ProductID = TProductID.TwinkleField2, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.Tube, m_Tubing = TTubingType.Medium, m_MicModel = TMicReceiverModels.HA9000P2AC, m_ReceiverModel = TMicReceiverModels.TT_001_Retainer_Wilson_4_JA_RIC_295CC_Tube_n_TIA_7mm_bellyplate_10mm_post, m_PowerMatrix = TPowerMatrix.Power1});
			
			// ToyBox3 row, style 54, which repeats the hardware and tubing of the TwinkleField2
			// row.
			a_ProductStyleList.Add(new TProductStyleInfo { m_StyleIDs = new List<ushort>() { 54 }, m_ProductID = TProductID.ToyBox3, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.Tube, m_Tubing = TTubingType.Medium, m_MicModel = TMicReceiverModels.HA9000P2AC, m_ReceiverModel = TMicReceiverModels.TT_001_Retainer_Wilson_4_JA_RIC_295CC_Tube_n_TIA_7mm_bellyplate_10mm_post, m_PowerMatrix = TPowerMatrix.Power1 });
			// TwinkleField3 Closed row, style 53. It uses the same TP6_001 retainer and Medium
			// tubing as the Closed row with style 47, but the HA9000P2AC microphone.
			a_ProductStyleList.Add(new TProductStyleInfo{m_StyleIDs = new List<ushort>(){53}, m_ProductID = TProductID.TwinkleField3, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.Closed, m_MicModel = TMicReceiverModels.HA9000P2AC, m_ReceiverModel = TMicReceiverModels.TP6_001_Retainer_295CC_Tube_n_TIA_32mm_bellyplate_10mm_post, m_PowerMatrix = TPowerMatrix.Power1, m_Tubing = TTubingType.Medium});
			// ToyBox4 row, style 55, with the Open style and the TP6_002 retainer. m_Tubing is not
			// set here, so it keeps the default that TProductStyleInfo gives it.
			a_ProductStyleList.Add(new TProductStyleInfo { m_StyleIDs = new List<ushort>() { 55}, m_ProductID = TProductID.ToyBox4, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.Open, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels.TP6_002_Retainer_Open, m_PowerMatrix = TPowerMatrix.Power1} );
			// Flx 4, the product of the catalogue on this chip, in the first of its styles the
			// prescriptions know (hardware of the BTE rows)
			a_ProductStyleList.Add(new TProductStyleInfo { m_StyleIDs = new List<ushort>() { 56 }, m_ProductID = TProductID.prod_Flx4, m_ManID = 14, m_BrandID = 00, m_Style = TInstrumentStyle.BTE, m_MicModel = TMicReceiverModels.HA9000P1AC, m_ReceiverModel = TMicReceiverModels._270G, m_PowerMatrix = TPowerMatrix.Power1 });
		}
	}
}
