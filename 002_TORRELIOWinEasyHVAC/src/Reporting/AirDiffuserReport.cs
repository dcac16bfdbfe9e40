/*
 * Builds Word document content with Syncfusion DocIO for the air diffuser items of a project. It
 * writes a presentation table that lists every item's name, product code and quantity. For each
 * diffuser item it then writes a product section: the item name and product code, a photo beside a
 * short description and an accessory list, a details table picked by product-id prefix, and a
 * dimensions drawing. Each details writer gets results from GetCalculation on a clone and fills a
 * label/value table row by row, moving a counter r in step with the row count it passed to
 * CreateTable. Labels are text looked up by key through GetText, and values are formatted by unit
 * extension methods such as ToM3pH and ToPascals.
 */
namespace TORRELIO.WinEasyHVAC.Reporting
{
    using System;
    using System.Drawing;
    using Syncfusion.DocIO.DLS;
    using TORRELIO.EasyAirDiffusers;
    using TORRELIO.EasyAirDiffusers.Linears;
    using ProjectModel;

    /// <summary>
    /// Fills in the two ReportBase hooks for diffuser products. One is the project-wide
    /// presentation table. The other is the per-item product section. Everything else is a private
    /// helper reached from the product section. The details writers differ only in which rows they
    /// write and how many rows they create, so the row count given to CreateTable and the number of
    /// r++ steps in each writer have to be changed together.
    /// </summary>
    internal class AirDiffuserReport : ReportBase
    {
        /// <summary>
        /// Only forwards the options to ReportBase. The class declares no fields, so each method
        /// works from its arguments, ReportBase members and Program settings.
        /// </summary>
        internal AirDiffuserReport(ReportOptions options)
            : base(options)
        {
        }

        /// <summary>
        /// Writes an intro paragraph and then a three-column table: reference name, product code
        /// and quantity. The table has one header row plus one row per project item.
        /// </summary>
        protected override void WritePresentationPage(IWSection section, Project p)
        {
            // A null list and an empty list both return before anything is added to the section. A
            // project with no items therefore gets neither the intro paragraph nor an empty table.
            if (p.Items == null)
            {
                return;
            }

            if (p.Items.Count <= 0)
            {
                return;
            }

            IWParagraph par = section.AddParagraph();
            par.AppendText(GetText("PresentationMsg"));
            this.AppendLineBreak(par);

            // The extra row is the header, so item i goes to table row i + 1. For example, three
            // items give a 4-row table with the items in rows 1 to 3.
            int rows = p.Items.Count + 1;
            int columns = 3;
            // The presentation table asks for top and bottom borders only. The details writers ask
            // for the same borders.
            IWTable presentationTable = CreateTable(section, rows, columns, true, true, false, false);

            // Header
            par = ((WTextBody)presentationTable[0, 0]).AddParagraph();
            par.AppendText(GetText("YourReference")).CharacterFormat.Bold = true;            
            par = ((WTextBody)presentationTable[0, 1]).AddParagraph();
            par.AppendText(GetText("ProductSelection")).CharacterFormat.Bold = true;
            par = ((WTextBody)presentationTable[0, 2]).AddParagraph();
            par.AppendText(GetText("_lblQuantity")).CharacterFormat.Bold = true;

            // The name and quantity cells are filled for every item. Only the product-code cell
            // depends on the item's Data.
            for (int i = 0; i < p.Items.Count; i++)
            {
                par = ((WTextBody)presentationTable[i + 1, 0]).AddParagraph();
                par.AppendText(p.Items[i].Name);

                // The product code is written only when Data is an AirDiffuserBase. For any other
                // Data, or for null, the middle cell gets no paragraph at all. The calculation
                // here is separate from the one made again when the item's own section is written.
                object itemData = p.Items[i].Data;
                if (itemData != null)
                {
                    var airDiffuser = itemData as AirDiffuserBase;
                    if (airDiffuser != null)
                    {
                        var calculation = airDiffuser.GetCalculation();
                        par = ((WTextBody)presentationTable[i + 1, 1]).AddParagraph();
                        par.AppendText(calculation.ProductCode);
                    }
                }
                
                par = ((WTextBody)presentationTable[i + 1, 2]).AddParagraph();
                // The "0" format prints the quantity with no decimal places.
                par.AppendText(p.Items[i].Qty.ToString("0"));
            }
        }

        /// <summary>
        /// Writes nothing for a null item, for an item with null Data, or for Data that is not an
        /// AirDiffuserBase. Such items are skipped silently and no error reaches the caller.
        /// </summary>
        protected override void WriteProductItemReport(IWSection section, ProjectItem pItem)
        {
            if (pItem == null)
            {
                return;
            }

            if (pItem.Data == null)
            {
                return;
            }

            // The as-cast yields null instead of throwing, so the guard below turns any
            // non-diffuser Data into a skip.
            AirDiffuserBase ad = pItem.Data as AirDiffuserBase;
            if (ad == null)
            {
                return;
            }

            WriteAirDiffuserReport(section, pItem, ad);
        }

        /// <summary>
        /// Generates a report from a product.
        /// </summary>
        private void WriteAirDiffuserReport(IWSection section, ProjectItem pItem, AirDiffuserBase ad)
        {
            // Builds the product section in a fixed order: the item name, the product code as a
            // title, a photo/description table, the details table, and the dimensions drawing.
            // Each later part is appended to the section after the previous one, so reordering
            // these steps reorders the document.
            IWParagraph par = section.AddParagraph();
            par.AppendText(pItem.Name);
            this.AppendLineBreak(par);

            // This calculation runs on the original diffuser. It supplies the product code, the
            // dimensions image name and the accessory data. The details writers run their own
            // calculations on a clone.
            var data = ad.GetCalculation();
            this.AppendLineTitleMode(par, data.ProductCode, true);

            int rows = 1;
            int columns = 2;
            // A one-row, two-column table with a 150-wide image cell and a 350-wide text cell, 500
            // in total. The widths are set on the single row's cells.
            IWTable productTable = CreateTable(section, rows, columns);
            productTable[0, 0].Width = 150f;
            productTable[0, 1].Width = 350f;

            // The photo comes from the program resources by the file name in the diffuser's
            // properties. It is placed at 125 by 125, centered in the 150-wide left cell.
            Image image = Program.GetResourceImage(ad.Properties.PhotoFileName);            
            InsertImageInTable(productTable, 0, 0, 125, 125, image, HorizontalAlignment.Center);

            par = ((WTextBody)productTable[0, 1]).AddParagraph();
            // The description key is the product id followed by "_SmallDescription". For example,
            // a product id "TLA" looks up "TLA_SmallDescription".
            par.AppendText(this.GetText(string.Format("{0}_SmallDescription", ad.GetProductId())));
            // The accessory lines are appended to the same paragraph, after the description text
            // in the right-hand cell.
            this.WriteAccesories(par, data);

            // A new section paragraph is added before the details table. Without it, the details
            // table would follow the product table directly with no paragraph between them.
            par = section.AddParagraph();
            this.WriteDetailsAirDiffuserTables(section, ad);

            // A paragraph holding a line break separates the details table from the one-cell table
            // that holds the dimensions drawing.
            par = section.AddParagraph();
            this.AppendLineBreak(par);
            int rowsImage = 1;
            int columnsImage = 1;
            IWTable dimensionsTable = CreateTable(section, rowsImage, columnsImage);
            Image imageDimension = Program.GetResourceImage(data.DimensionsImageFileName);
            // The drawing defaults to 499 by 225. For TLQ and TLL it is scaled to 95%: 499 × 0.95
            // = 474.05 becomes 474, and 225 × 0.95 = 213.75 becomes 214 through Convert.ToInt32's
            // rounding to nearest.
            int width = 499;
            int height = 225;
            string productId = ad.GetProductId();
            // This is an exact comparison, while the dispatcher below uses StartsWith. A longer id
            // that only begins with "TLQ" or "TLL" is still routed to the TLA/TLQ/TLL writer but
            // keeps the full 499 by 225 drawing.
            if (productId == "TLQ" || productId == "TLL")
            {
                width = Convert.ToInt32(width*0.95);
                height = Convert.ToInt32(height * 0.95);
            }

            InsertImageInTable(dimensionsTable, 0, 0, width, height, imageDimension, HorizontalAlignment.Center);
        }

        /// <summary>
        /// Picks one details-table writer by testing the product id against prefixes in order. The
        /// first matching branch wins. An id that matches no prefix gets no details table, and the
        /// section then goes straight from the product table to the dimensions drawing.
        /// </summary>
        private void WriteDetailsAirDiffuserTables(IWSection section, AirDiffuserBase ad)
        {
            var productId = ad.GetProductId();

            // Every writer receives the result of Clone instead of ad. The HO/VO writer assigns
            // BladeOption three times on what it receives, so it works on this object and not on
            // ad.
            AirDiffuserBase adCopy = ad.Clone();

            // Order matters where prefixes overlap. An id such as "VOC…" also starts with "VO",
            // but it is caught here first and goes to the VHC/VOC/HV/VH writer, not to the HO/VO
            // writer.
            if (productId.StartsWith("VHC") || 
                productId.StartsWith("VOC") ||
                productId.StartsWith("HV") ||
                productId.StartsWith("VH"))
            {
                this.WriteDetailsTablesForVhcVocHvVh(section, adCopy);
            }
            else if (productId.StartsWith("HO") || productId.StartsWith("VO"))
            {
                // HO and VO are the only products that get the four-column table comparing three
                // blade angles.
                this.WriteDetailsTablesForHoVo(section, adCopy);
            }
            else if (productId.StartsWith("H1") || productId.StartsWith("V1") ||
                     productId.StartsWith("H2") || productId.StartsWith("V2"))
            {
                // The H1/V1/H2/V2 writer takes no working-mode branch and always writes its full
                // 14 rows.
                this.WriteDetailsTablesForH1V1H2V2(section, adCopy);
            }
            else if (productId.StartsWith("AWT-"))
            {
                this.WriteDetailsTablesForAwt(section, adCopy);
            }
            else if (productId.StartsWith("MIN-AWT"))
            {
                // "AWT-" with the dash cannot match an id starting "MIN-AWT", so these two
                // branches do not depend on each other's order.
                this.WriteDetailsTablesForMinAwt(section, adCopy);
            }
            else if (productId.StartsWith("STAR.TR"))
            {
                this.WriteDetailsTablesForStarTr(section, adCopy);
            }
            else if (productId.StartsWith("DC-YET"))
            {
                // The cast gives null if the clone is not a SlotLinearDiffuser. The DC-YET writer
                // calls members of ad straight away, so this prefix must only be used by
                // SlotLinearDiffuser products.
                this.WriteDetailsTablesForDcYet(section, adCopy as SlotLinearDiffuser);
            }
            else if (productId.StartsWith("LO/"))
            {
                // The slash is part of the prefix, so an id must start with "LO/" exactly to reach
                // the LO writer.
                this.WriteDetailsTablesForLo(section, adCopy);
            }
            else if (productId.StartsWith("TLA") || productId.StartsWith("TLQ") || productId.StartsWith("TLL"))
            {
                // The three TL prefixes share one writer, which itself branches on the product id
                // to change row count, labels and the damper row.
                this.WriteDetailsTablesForTlaTlqTll(section, adCopy);
            }
            else if (productId.StartsWith("DR50") || productId.StartsWith("DR75") || productId.StartsWith("DC75ND"))
            {
                // "DRZ" starts neither with "DR50" nor with "DR75", so DRZ ids pass this branch
                // and reach their own writer further down.
                this.WriteDetailsTablesForDr50Dr75Dc75Nd(section, adCopy);
            }
            else if (productId.StartsWith("DL75 1") || productId.StartsWith("DL75 2"))
            {
                // Both prefixes include a space and a digit. A "DL75" id with any other suffix
                // matches no branch and gets no details table.
                this.WriteDetailsTablesForDl75(section, adCopy);
            }
            else if (productId.StartsWith("DRZ"))
            {
                this.WriteDetailsTablesForDrz(section, adCopy);
            }
            else if (productId.StartsWith("TAE"))
            {
                // TAE ids and RP-CM/RH/RV ids reach the same six-row writer through two separate
                // branches.
                this.WriteDetailsTablesForTaeRpRhRv(section, adCopy);
            }
            else if (productId.StartsWith("RP-CM") || productId.StartsWith("RH") || productId.StartsWith("RV"))
            {
                this.WriteDetailsTablesForTaeRpRhRv(section, adCopy);
            }
            else if (productId.StartsWith("RA"))
            {
                // This is tested after the RP-CM/RH/RV branch, but "RA" does not overlap those
                // prefixes, so only ids starting "RA" land here.
                this.WriteDetailsTablesForRa(section, adCopy);
            }
            else if (productId.StartsWith("PSA-") || productId.StartsWith("PSU"))
            {
                this.WriteDetailsTablesForPsaPsu(section, adCopy);
            }
            else if (productId.StartsWith("CRA") || productId.StartsWith("CRC"))
            {
                this.WriteDetailsTablesForCraCrc(section, adCopy);
            }
            else if (productId.StartsWith("SO"))
            {
                // "SO" comes after "STAR.TR", and the two prefixes do not overlap, so STAR.TR ids
                // never reach this branch.
                this.WriteDetailsTablesForSo(section, adCopy);
            }
            else if (productId.StartsWith("BOX/"))
            {
                // This is the last test. An id matching none of the prefixes leaves the method
                // without writing anything.
                this.WriteDetailsTablesForBox(section, adCopy);
            }
        }

        /// <summary>
        /// Builds a four-column table: a label column, then the results at blade options 0°, 22.5°
        /// and 45°. Rows whose value does not depend on the blade angle repeat the same text in all
        /// three value columns. The calculated rows show each column's own result.
        /// </summary>
        private void WriteDetailsTablesForHoVo(IWSection section, AirDiffuserBase ad)
        {
            string s;

            // The three calculations are taken one after another, each right after BladeOption is
            // set, so data0, data22 and data45 hold results for their own angle. The object passed
            // in is left set to "45°" afterwards.
            ad.DataIn.BladeOption = "0°";
            AirDiffuserDataOut data0 = ad.GetCalculation();

            ad.DataIn.BladeOption = "22.5°";
            AirDiffuserDataOut data22 = ad.GetCalculation();

            ad.DataIn.BladeOption = "45°";
            AirDiffuserDataOut data45 = ad.GetCalculation();

            // Columns are fixed but rows depends on working mode
            int rows = 16;
            // In supply mode the rows are 7 common rows (function, blade angle, airflow, surface,
            // velocity, pressure drop, sound power), 7 supply rows and 2 closing rows, giving 16.
            // Outside supply mode the table is 7 + 2 = 9. The same input-mode test guards the
            // supply block below, so the two stay in agreement.
            if (!ad.DataIn.IsWorkingInSupplyMode())
            {
                rows = 9;
            }

            // One label column plus one column per blade option.
            int columns = 4;
            IWTable detailsTable = CreateTable(section, rows, columns, true, true, false, false);

            int r = 0;
            IWParagraph par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Function"));            
            // The function text comes from the input and is the same at every angle, so it is
            // translated once and repeated in the three value columns.
            s = GetText(ad.DataIn.DiffuserFunction);
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(s);
            par = ((WTextBody)detailsTable[r, 2]).AddParagraph();
            par.AppendText(s);
            par = ((WTextBody)detailsTable[r, 3]).AddParagraph();
            par.AppendText(s);

            r++;
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            // This row labels each value column with the blade angle its own calculation reports.
            par.AppendText(GetText("BladesAngle"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data0.BladesAngle);
            par = ((WTextBody)detailsTable[r, 2]).AddParagraph();
            par.AppendText(data22.BladesAngle);
            par = ((WTextBody)detailsTable[r, 3]).AddParagraph();
            par.AppendText(data45.BladesAngle);

            r++;
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Airflow"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data0.Airflow.ToM3pH(true));
            par = ((WTextBody)detailsTable[r, 2]).AddParagraph();
            par.AppendText(data22.Airflow.ToM3pH(true));
            par = ((WTextBody)detailsTable[r, 3]).AddParagraph();
            par.AppendText(data45.Airflow.ToM3pH(true));

            r++;
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("EffectiveSurfave"));
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data0.EffectiveSurface.ToM2(true));
            par = ((WTextBody)detailsTable[r, 2]).AddParagraph();
            par.AppendText(data22.EffectiveSurface.ToM2(true));
            par = ((WTextBody)detailsTable[r, 3]).AddParagraph();
            par.AppendText(data45.EffectiveSurface.ToM2(true));

            r++;
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("EffectiveVelocity"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data0.Velocity.ToMpS(true));
            par = ((WTextBody)detailsTable[r, 2]).AddParagraph();
            par.AppendText(data22.Velocity.ToMpS(true));
            par = ((WTextBody)detailsTable[r, 3]).AddParagraph();
            par.AppendText(data45.Velocity.ToMpS(true));

            r++;
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("PressureDrop"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data0.PressureDrop.ToPascals(true));
            par = ((WTextBody)detailsTable[r, 2]).AddParagraph();
            par.AppendText(data22.PressureDrop.ToPascals(true));
            par = ((WTextBody)detailsTable[r, 3]).AddParagraph();
            par.AppendText(data45.PressureDrop.ToPascals(true));

            r++;
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("SoundPower"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data0.SoundPower.ToDbA(true));
            par = ((WTextBody)detailsTable[r, 2]).AddParagraph();
            par.AppendText(data22.SoundPower.ToDbA(true));
            par = ((WTextBody)detailsTable[r, 3]).AddParagraph();
            par.AppendText(data45.SoundPower.ToDbA(true));

            r++;

            // Induction, both ranges, DT, the two range-based rows and ceiling effect are written
            // only in supply mode. The 16/9 row count above depends on this block adding exactly
            // seven rows.
            if (ad.DataIn.IsWorkingInSupplyMode())
            {
                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(GetText("Induction"));                
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(data0.Induction.ToString("0.0"));
                par = ((WTextBody)detailsTable[r, 2]).AddParagraph();
                par.AppendText(data22.Induction.ToString("0.0"));
                par = ((WTextBody)detailsTable[r, 3]).AddParagraph();
                par.AppendText(data45.Induction.ToString("0.0"));
                r++;

                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(GetText("HorizontalRange"));
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(data0.HorizontalRange.ToLengthInM(true, true));
                par = ((WTextBody)detailsTable[r, 2]).AddParagraph();
                par.AppendText(data22.HorizontalRange.ToLengthInM(true, true));
                par = ((WTextBody)detailsTable[r, 3]).AddParagraph();
                par.AppendText(data45.HorizontalRange.ToLengthInM(true, true));
                r++;

                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(GetText("VerticalRange"));                
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(data0.VerticalRange.ToLengthInM(true, true));
                par = ((WTextBody)detailsTable[r, 2]).AddParagraph();
                par.AppendText(data22.VerticalRange.ToLengthInM(true, true));
                par = ((WTextBody)detailsTable[r, 3]).AddParagraph();
                par.AppendText(data45.VerticalRange.ToLengthInM(true, true));
                r++;

                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText("DT");                
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                // DT is an input value, so it is identical in every column. The "0.0 K" format
                // prints one decimal followed by a literal " K", for example 8 becomes "8.0 K".
                par.AppendText(ad.DataIn.RoomSupplyAirDt.ToString("0.0 K"));
                par = ((WTextBody)detailsTable[r, 2]).AddParagraph();
                par.AppendText(ad.DataIn.RoomSupplyAirDt.ToString("0.0 K"));
                par = ((WTextBody)detailsTable[r, 3]).AddParagraph();
                par.AppendText(ad.DataIn.RoomSupplyAirDt.ToString("0.0 K"));
                r++;

                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                // The label replaces "xxx" with the 0° horizontal range. The 22.5° and 45° columns
                // still show DT at their own ranges, but the label names only the 0° distance. The
                // MaxVelocityAt row below does the same.
                par.AppendText(GetText("DTat").Replace("xxx", data0.HorizontalRange.ToLengthInM(true, true)));                
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(data0.DtAtHorizontalRange.ToString("0.0 K"));
                par = ((WTextBody)detailsTable[r, 2]).AddParagraph();
                par.AppendText(data22.DtAtHorizontalRange.ToString("0.0 K"));
                par = ((WTextBody)detailsTable[r, 3]).AddParagraph();
                par.AppendText(data45.DtAtHorizontalRange.ToString("0.0 K"));
                r++;

                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(GetText("MaxVelocityAt").Replace("xxx", data0.HorizontalRange.ToLengthInM(true, true)));                
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(data0.MaxTerminalVelocity.ToMpS(true));
                par = ((WTextBody)detailsTable[r, 2]).AddParagraph();
                par.AppendText(data22.MaxTerminalVelocity.ToMpS(true));
                par = ((WTextBody)detailsTable[r, 3]).AddParagraph();
                par.AppendText(data45.MaxTerminalVelocity.ToMpS(true));
                r++;

                // The ceiling-effect text is converted once from the 0° result in the report's
                // language code and repeated across all three columns.
                s = data0.WithCeilingEffect.ToStringTranslated(Program.AppSettings.ReportLanguageCode);
                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(GetText("WithCeilingEffect"));                
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(s);
                par = ((WTextBody)detailsTable[r, 2]).AddParagraph();
                par.AppendText(s);
                par = ((WTextBody)detailsTable[r, 3]).AddParagraph();
                par.AppendText(s);
                r++;
            }

            // The damper opening and the dimensions legend are also taken from the 0° result only
            // and copied to every column.
            s = data0.DamperOpening;
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("DamperOpening"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(s);
            par = ((WTextBody)detailsTable[r, 2]).AddParagraph();
            par.AppendText(s);
            par = ((WTextBody)detailsTable[r, 3]).AddParagraph();
            par.AppendText(s);
            r++;

            s = data0.DimensionsLegend;
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Dimensions"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(s);
            par = ((WTextBody)detailsTable[r, 2]).AddParagraph();
            par.AppendText(s);
            par = ((WTextBody)detailsTable[r, 3]).AddParagraph();
            par.AppendText(s);
        }

        /// <summary>
        /// Writes a fixed 14-row, two-column table for H1/V1/H2/V2: five performance rows,
        /// induction, horizontal and vertical range, DT, DT at range, max velocity at range,
        /// ceiling effect, damper opening and dimensions. There is no function row and no
        /// working-mode branch, so every row is written on every call.
        /// </summary>
        private void WriteDetailsTablesForH1V1H2V2(IWSection section, AirDiffuserBase ad)
        {
            string s;

            var data = ad.GetCalculation();

            int rows = 14;
            int columns = 2;
            IWTable detailsTable = CreateTable(section, rows, columns, true, true, false, false);

            int r = 0;            
            IWParagraph par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Airflow"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.Airflow.ToM3pH(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("EffectiveSurfave"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.EffectiveSurface.ToM2(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("EffectiveVelocity"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.Velocity.ToMpS(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("PressureDrop"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.PressureDrop.ToPascals(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("SoundPower"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.SoundPower.ToDbA(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Induction"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.Induction.ToString("0.0"));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("HorizontalRange"));
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.HorizontalRange.ToLengthInM(true, true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("VerticalRange"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.VerticalRange.ToLengthInM(true, true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText("DT");            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(ad.DataIn.RoomSupplyAirDt.ToString("0.0 K"));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            // The label's "xxx" is replaced by the same formatted horizontal range that appears
            // two rows above, so the label states the distance the value refers to.
            par.AppendText(GetText("DTat").Replace("xxx", data.HorizontalRange.ToLengthInM(true, true)));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.DtAtHorizontalRange.ToString("0.0 K"));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("MaxVelocityAt").Replace("xxx", data.HorizontalRange.ToLengthInM(true, true)));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.MaxTerminalVelocity.ToMpS(true));
            r++;

            s = data.WithCeilingEffect.ToStringTranslated(Program.AppSettings.ReportLanguageCode);
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("WithCeilingEffect"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(s);
            r++;

            s = data.DamperOpening;
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("DamperOpening"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(s);
            r++;

            s = data.DimensionsLegend;
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Dimensions"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(s);
        }

        /// <summary>
        /// Writes the AWT details table in two columns. It has the function, five performance rows,
        /// a supply-only block, then damper opening, airstream outlet, plenum and dimensions.
        /// </summary>
        private void WriteDetailsTablesForAwt(IWSection section, AirDiffuserBase ad)
        {
            AirDiffuserDataOut data = ad.GetCalculation();

            int rows = 16;
            // The row count follows the calculation result's mode: 6 common rows + 6 supply rows +
            // 4 closing rows = 16, or 6 + 4 = 10 outside supply mode. The block below tests the
            // same result object, so the count and the rows written agree.
            if (!data.IsWorkingInSupplyMode())
            {
                rows = 10;
            }
            
            int columns = 2;
            IWTable detailsTable = CreateTable(section, rows, columns, true, true, false, false);

            int r = 0;
            IWParagraph par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Function"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(GetText(ad.DataIn.DiffuserFunction));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Airflow"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.Airflow.ToM3pH(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("EffectiveSurfave"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.EffectiveSurface.ToM2(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("EffectiveVelocity"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.Velocity.ToMpS(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("PressureDrop"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.PressureDrop.ToPascals(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("SoundPower"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.SoundPower.ToDbA(true));
            r++;

            if (data.IsWorkingInSupplyMode())
            {
                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(GetText("Induction"));                
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                // Within the supply block, the induction cell also checks the input's mode and
                // writes "-" when that check fails. The row itself is still written, so the row
                // count is unaffected. The final-velocity cell below works the same way.
                if (ad.DataIn.IsWorkingInSupplyMode())
                {
                    par.AppendText(data.Induction.ToString("0.0"));
                }
                else
                {
                    par.AppendText("-");
                }

                r++;

                // The "#x.x#" placeholder in the label is replaced with 0.2 formatted as "0.0",
                // giving "0.2" in cultures that use a point, or "0,2" where the current culture
                // uses a comma. The value shown is the range at that same velocity.
                string s = GetText("HorizontalRangeAtXmps").Replace("#x.x#", 0.2.ToString("0.0"));
                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(s);
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(data.HorizontalRangeAt0Dot2.ToLengthInM(true, true));
                r++;

                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(GetText("VerticalRange"));                
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(data.VerticalRange.ToLengthInM(true, true));
                r++;

                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(GetText("FinalVelocity"));                
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                if (ad.DataIn.IsWorkingInSupplyMode())
                {
                    // The final velocity is the fixed 0.2 used in the range label above, formatted
                    // as a speed, and not a calculated value.
                    par.AppendText(0.2.ToMpS(true));
                }
                else
                {
                    par.AppendText("-");
                }

                r++;

                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText("DT");                
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(ad.DataIn.RoomSupplyAirDt.ToString("0.0 K"));
                r++;

                string ceilingEffect = data.WithCeilingEffect.ToStringTranslated(Program.AppSettings.ReportLanguageCode);
                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(GetText("WithCeilingEffect"));                
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(ceilingEffect);
                r++;
            }

            string damperOpening = data.DamperOpening;
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("DamperOpening"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(damperOpening);
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("AirstreamOutlet"));
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            // The airstream-outlet and plenum values from the input are used as GetText keys, so
            // the table shows their translated text.
            par.AppendText(GetText(ad.DataIn.AirStreamOutlet));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Plenum"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(GetText(ad.DataIn.PlenumOption));
            r++;

            string dimensionsLegend = data.DimensionsLegend;
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Dimensions"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(dimensionsLegend);
        }

        /// <summary>
        /// Writes the MIN-AWT details table. It has no function row, no damper row and no
        /// ceiling-effect row.
        /// </summary>
        private void WriteDetailsTablesForMinAwt(IWSection section, AirDiffuserBase ad)
        {
            var data = ad.GetCalculation();

            // Columns are fixed but rows depends on working mode
            int rows = 9;
            // 5 performance rows + 3 supply rows (range at 0.2, vertical range, DT) + dimensions =
            // 9. Outside supply mode it is 5 + 1 = 6.
            if (!data.IsWorkingInSupplyMode())
            {
                rows = 6;
            }

            int columns = 2;
            IWTable detailsTable = CreateTable(section, rows, columns, true, true, false, false);

            int r = 0;            
            IWParagraph par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Airflow"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.Airflow.ToM3pH(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("EffectiveSurfave"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.EffectiveSurface.ToM2(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("EffectiveVelocity"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.Velocity.ToMpS(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("PressureDrop"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.PressureDrop.ToPascals(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("SoundPower"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.SoundPower.ToDbA(true));
            r++;

            if (data.IsWorkingInSupplyMode())
            {
                // In supply mode the range is given only at the 0.2 terminal velocity, with the
                // placeholder filled as in the other writers.
                string s = GetText("HorizontalRangeAtXmps").Replace("#x.x#", 0.2.ToString("0.0"));
                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(s);
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(data.HorizontalRangeAt0Dot2.ToLengthInM(true, true));
                r++;

                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(GetText("VerticalRange"));                
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(data.VerticalRange.ToLengthInM(true, true));
                r++;

                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText("DT");                
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(ad.DataIn.RoomSupplyAirDt.ToString("0.0 K"));
                r++;
            }

            string dimensionsLegend = data.DimensionsLegend;
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Dimensions"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(dimensionsLegend);
        }

        /// <summary>
        /// Writes the table for the VHC/VOC/HV/VH family: the function, five performance rows, a
        /// five-row supply block, damper opening and dimensions.
        /// </summary>
        private void WriteDetailsTablesForVhcVocHvVh(IWSection section, AirDiffuserBase ad)
        {
            string s;

            var data = ad.GetCalculation();

            // Columns are fixed but rows depends on working mode
            int rows = 13;
            // 6 common rows + 5 supply rows (induction, range at 0.2, vertical range, final
            // velocity, DT) + 2 closing rows = 13, or 8 outside supply mode. The count and the
            // block below both test the calculation result's mode.
            if (!data.IsWorkingInSupplyMode())
            {
                rows = 8;
            }

            int columns = 2;
            IWTable detailsTable = CreateTable(section, rows, columns, true, true, false, false);

            int r = 0;
            IWParagraph par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Function"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(GetText(ad.DataIn.DiffuserFunction));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Airflow"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.Airflow.ToM3pH(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("EffectiveSurfave"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.EffectiveSurface.ToM2(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("EffectiveVelocity"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.Velocity.ToMpS(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("PressureDrop"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.PressureDrop.ToPascals(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("SoundPower"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.SoundPower.ToDbA(true));
            r++;

            if (data.IsWorkingInSupplyMode())
            {
                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(GetText("Induction"));                
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                // As in the AWT table, the induction cell writes "-" when the input does not
                // report supply mode, while the row is still counted and written.
                if (ad.DataIn.IsWorkingInSupplyMode())
                {
                    par.AppendText(data.Induction.ToString("0.0"));
                }
                else
                {
                    par.AppendText("-");
                }
                
                r++;

                s = GetText("HorizontalRangeAtXmps").Replace("#x.x#", 0.2.ToString("0.0"));
                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(s);
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(data.HorizontalRangeAt0Dot2.ToLengthInM(true, true));
                r++;

                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(GetText("VerticalRange"));                
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(data.VerticalRange.ToLengthInM(true, true));
                r++;

                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(GetText("FinalVelocity"));                
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                // Unlike the AWT writer, this final-velocity cell has no input-mode check and
                // always shows the fixed 0.2.
                par.AppendText(0.2.ToMpS(true));
                r++;

                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText("DT");                
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(ad.DataIn.RoomSupplyAirDt.ToString("0.0 K"));
                r++;
            }

            s = data.DamperOpening;
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("DamperOpening"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(s);
            r++;

            s = data.DimensionsLegend;
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Dimensions"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(s);
        }

        /// <summary>
        /// Writes the STAR.TR table. Its supply block gives the horizontal range at two terminal
        /// velocities and has no induction row. The airstream outlet appears after the damper
        /// opening.
        /// </summary>
        private void WriteDetailsTablesForStarTr(IWSection section, AirDiffuserBase ad)
        {
            string s;
            AirDiffuserDataOut data = ad.GetCalculation();

            /* Columns are fixed but rows depends on working mode */
            int rows = 14;
            // 6 common rows + 5 supply rows (range at 0.5, range at 0.2, vertical range, DT,
            // ceiling effect) + 3 closing rows (damper, airstream outlet, dimensions) = 14, or 9
            // outside supply mode.
            if (!data.IsWorkingInSupplyMode())
            {
                rows = 9;
            }

            int columns = 2;
            IWTable detailsTable = CreateTable(section, rows, columns, true, true, false, false);

            int r = 0;
            IWParagraph par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Function"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(GetText(ad.DataIn.DiffuserFunction));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Airflow"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.Airflow.ToM3pH(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("EffectiveSurfave"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.EffectiveSurface.ToM2(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("EffectiveVelocity"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.Velocity.ToMpS(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("PressureDrop"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.PressureDrop.ToPascals(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("SoundPower"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.SoundPower.ToDbA(true));
            r++;

            if (data.IsWorkingInSupplyMode())
            {
                // The two range rows are written from the higher velocity to the lower. Each
                // label's placeholder matches the property whose value is shown beside it.
                s = GetText("HorizontalRangeAtXmps").Replace("#x.x#", 0.5.ToString("0.0"));
                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(s);
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(data.HorizontalRangeAt0Dot5.ToLengthInM(true, true));
                r++;

                s = GetText("HorizontalRangeAtXmps").Replace("#x.x#", 0.2.ToString("0.0"));
                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(s);
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(data.HorizontalRangeAt0Dot2.ToLengthInM(true, true));
                r++;

                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(GetText("VerticalRange"));                
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(data.VerticalRange.ToLengthInM(true, true));
                r++;

                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText("DT");                
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(ad.DataIn.RoomSupplyAirDt.ToString("0.0 K"));
                r++;

                s = data.WithCeilingEffect.ToStringTranslated(Program.AppSettings.ReportLanguageCode);
                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(GetText("WithCeilingEffect"));                
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(s);
                r++;
            }

            s = data.DamperOpening;
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("DamperOpening"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(s);
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("AirstreamOutlet"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(GetText(ad.DataIn.AirStreamOutlet));
            r++;

            s = data.DimensionsLegend;
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Dimensions"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(s);
        }

        /// <summary>
        /// Writes the DC-YET table from a SlotLinearDiffuser. Pressure drop and sound power are
        /// shown for supply, exhaust and exhaust with a G2 filter, all at the same calculated
        /// velocity. There is no working-mode branch, so all 11 rows are always written.
        /// </summary>
        private void WriteDetailsTablesForDcYet(IWSection section, SlotLinearDiffuser ad)
        {
            var data = ad.GetCalculation();

            int rows = 11;
            int columns = 2;
            IWTable detailsTable = CreateTable(section, rows, columns, true, true, false, false);

            int r = 0;            
            IWParagraph par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Airflow"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.Airflow.ToM3pH(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("EffectiveSurfave"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.EffectiveSurface.ToM2(true));
            r++;

            // The velocity is read once and passed to all five mode-specific methods, so every
            // pressure-drop and sound-power row refers to the same effective velocity shown in the
            // row above.
            double velocity = data.Velocity;
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("EffectiveVelocity"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(velocity.ToMpS(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("PressureDropSupply"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(ad.GetPressureDropSupplyMode(velocity).ToPascals(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("PressureDropExhaust"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(ad.GetPressureDropExhaustNoFilterMode(velocity).ToPascals(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("PressureDropExhaustG2"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(ad.GetPressureDropExhaustG2FilterMode(velocity).ToPascals(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            // The label is built by joining two looked-up texts. For example, the sound-power text
            // followed by the supply text in parentheses, so both sound rows share one base key.
            par.AppendText(GetText("SoundPower") + " (" + GetText("Supply") + ")");           
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(ad.GetSoundPowerSupplyMode(velocity).ToDbA(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("SoundPower") + " (" + GetText("Exhaust") + ")");            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(ad.GetSoundPowerExhaustMode(velocity).ToDbA(true));
            r++;

            // This velocity has two decimals, so it is formatted with "0.00" to print "0.37". A
            // "0.0" format would round it to "0.4" in the label.
            string s = GetText("HorizontalRangeAtXmps").Replace("#x.x#", 0.37.ToString("0.00"));
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(s);
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.HorizontalRangeAt0Dot37.ToLengthInM(true, true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("WithCeilingEffect"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            // The ceiling-effect cell for DC-YET is the translated "Yes" text, not a value read
            // from the calculation.
            par.AppendText(GetText("Yes"));
            r++;

            s = data.DimensionsLegend;
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Dimensions"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(s);
        }

        /// <summary>
        /// Writes the table for DR50, DR75 and DC75ND. Its row count is fixed at 12: 6 common rows,
        /// a 4-row supply block (induction, range at 0.5, range at 0.2, ceiling effect), damper
        /// opening and dimensions.
        /// </summary>
        private void WriteDetailsTablesForDr50Dr75Dc75Nd(IWSection section, AirDiffuserBase ad)
        {
            AirDiffuserDataOut data = ad.GetCalculation();

            int rows = 12;
            int columns = 2;
            IWTable detailsTable = CreateTable(section, rows, columns, true, true, false, false);

            int r = 0;            
            IWParagraph par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Function"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(GetText(ad.DataIn.DiffuserFunction));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Airflow"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.Airflow.ToM3pH(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("EffectiveSurfave"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.EffectiveSurface.ToM2(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("EffectiveVelocity"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.Velocity.ToMpS(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("PressureDrop"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.PressureDrop.ToPascals(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("SoundPower"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.SoundPower.ToDbA(true));
            r++;

            // This block has no vertical-range or DT row, unlike the DRZ writer below.
            if (data.IsWorkingInSupplyMode())
            {
                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(GetText("Induction"));                
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(data.Induction.ToString("0.0"));
                r++;

                string s = GetText("HorizontalRangeAtXmps").Replace("#x.x#", 0.5.ToString("0.0"));
                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(s);
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(data.HorizontalRangeAt0Dot5.ToLengthInM(true, true));
                r++;

                s = GetText("HorizontalRangeAtXmps").Replace("#x.x#", 0.2.ToString("0.0"));
                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(s);
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(data.HorizontalRangeAt0Dot2.ToLengthInM(true, true));
                r++;

                string ceilingEffect = data.WithCeilingEffect.ToStringTranslated(Program.AppSettings.ReportLanguageCode);
                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(GetText("WithCeilingEffect"));                
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(ceilingEffect);
                r++;
            }

            string damperOpening = data.DamperOpening;
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("DamperOpening"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(damperOpening);
            r++;

            string dimensionsLegend = data.DimensionsLegend;
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Dimensions"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(dimensionsLegend);
        }

        /// <summary>
        /// Writes the DRZ table with a fixed 13 rows: 5 performance rows (no function row), a 6-row
        /// supply block (induction, two ranges, vertical range, DT, ceiling effect), damper opening
        /// and dimensions.
        /// </summary>
        private void WriteDetailsTablesForDrz(IWSection section, AirDiffuserBase ad)
        {
            AirDiffuserDataOut data = ad.GetCalculation();

            int rows = 13;
            int columns = 2;
            IWTable detailsTable = CreateTable(section, rows, columns, true, true, false, false);

            int r = 0;            
            IWParagraph par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Airflow"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.Airflow.ToM3pH(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("EffectiveSurfave"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.EffectiveSurface.ToM2(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("EffectiveVelocity"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.Velocity.ToMpS(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("PressureDrop"));
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.PressureDrop.ToPascals(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("SoundPower"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.SoundPower.ToDbA(true));
            r++;

            if (data.IsWorkingInSupplyMode())
            {
                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(GetText("Induction"));                
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(data.Induction.ToString("0.0"));
                r++;

                // The two horizontal ranges are at 0.5 and 0.2, each label carrying its velocity
                // through the "#x.x#" placeholder.
                string s = GetText("HorizontalRangeAtXmps").Replace("#x.x#", 0.5.ToString("0.0"));
                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(s);
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(data.HorizontalRangeAt0Dot5.ToLengthInM(true, true));
                r++;

                s = GetText("HorizontalRangeAtXmps").Replace("#x.x#", 0.2.ToString("0.0"));
                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(s);
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(data.HorizontalRangeAt0Dot2.ToLengthInM(true, true));
                r++;

                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(GetText("VerticalRange"));                
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(data.VerticalRange.ToLengthInM(true, true));
                r++;

                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText("DT");                
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(ad.DataIn.RoomSupplyAirDt.ToString("0.0 K"));
                r++;

                string ceilingEffect = data.WithCeilingEffect.ToStringTranslated(Program.AppSettings.ReportLanguageCode);
                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(GetText("WithCeilingEffect"));                
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(ceilingEffect);
                r++;
            }

            string damperOpening = data.DamperOpening;
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("DamperOpening"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(damperOpening);
            r++;

            string dimensionsLegend = data.DimensionsLegend;
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Dimensions"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(dimensionsLegend);
        }

        /// <summary>
        /// Writes the DL75 table with a fixed 11 rows: 6 common rows including the function, a
        /// 3-row supply block (range at 0.5, range at 0.2, ceiling effect), damper opening and
        /// dimensions.
        /// </summary>
        private void WriteDetailsTablesForDl75(IWSection section, AirDiffuserBase ad)
        {
            AirDiffuserDataOut data = ad.GetCalculation();

            int rows = 11;
            int columns = 2;
            IWTable detailsTable = CreateTable(section, rows, columns, true, true, false, false);

            int r = 0;
            IWParagraph par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Function"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(GetText(ad.DataIn.DiffuserFunction));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Airflow"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.Airflow.ToM3pH(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("EffectiveSurfave"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.EffectiveSurface.ToM2(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("EffectiveVelocity"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.Velocity.ToMpS(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("PressureDrop"));
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.PressureDrop.ToPascals(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("SoundPower"));
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.SoundPower.ToDbA(true));
            r++;

            if (data.IsWorkingInSupplyMode())
            {
                // Solo aplica en modo impulsión                 
                string s = GetText("HorizontalRangeAtXmps").Replace("#x.x#", 0.5.ToString("0.0"));
                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(s);
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(data.HorizontalRangeAt0Dot5.ToLengthInM(true, true));
                r++;

                s = GetText("HorizontalRangeAtXmps").Replace("#x.x#", 0.2.ToString("0.0"));
                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(s);
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(data.HorizontalRangeAt0Dot2.ToLengthInM(true, true));
                r++;

                string ceilingEffect = data.WithCeilingEffect.ToStringTranslated(Program.AppSettings.ReportLanguageCode);
                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(GetText("WithCeilingEffect"));                
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(ceilingEffect);
                r++;
            }

            string damperOpening = data.DamperOpening;
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("DamperOpening"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(damperOpening);
            r++;

            string dimensionsLegend = data.DimensionsLegend;
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Dimensions"));           
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(dimensionsLegend);
        }

        /// <summary>
        /// Writes the LO/ table. It has the same supply rows as one column of the HO/VO table, plus
        /// a blade-angle row after the damper opening, because this writer does one calculation at
        /// whatever blade option the input already holds.
        /// </summary>
        private void WriteDetailsTablesForLo(IWSection section, AirDiffuserBase ad)
        {
            string s;
            AirDiffuserDataOut data = ad.GetCalculation();

            // Columns are fixed but rows depends on working mode
            int rows = 16;
            // 6 common rows + 7 supply rows (induction, horizontal and vertical range, DT, DT at
            // range, max velocity at range, ceiling effect) + 3 closing rows (damper, blade angle,
            // dimensions) = 16, or 9 outside supply mode.
            if (!data.IsWorkingInSupplyMode())
            {
                rows = 9;
            }

            int columns = 2;
            IWTable detailsTable = CreateTable(section, rows, columns, true, true, false, false);

            int r = 0;            
            IWParagraph par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Function"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(GetText(ad.DataIn.DiffuserFunction));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Airflow"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.Airflow.ToM3pH(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("EffectiveSurfave"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.EffectiveSurface.ToM2(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("EffectiveVelocity"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.Velocity.ToMpS(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("PressureDrop"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.PressureDrop.ToPascals(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("SoundPower"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.SoundPower.ToDbA(true));
            r++;

            if (data.IsWorkingInSupplyMode())
            {
                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(GetText("Induction"));                
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(data.Induction.ToString("0.0"));
                r++;

                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(GetText("HorizontalRange"));
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(data.HorizontalRange.ToLengthInM(true, true));
                r++;

                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(GetText("VerticalRange"));                
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(data.VerticalRange.ToLengthInM(true, true));
                r++;

                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText("DT");                
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(ad.DataIn.RoomSupplyAirDt.ToString("0.0 K"));
                r++;

                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(GetText("DTat").Replace("xxx", data.HorizontalRange.ToLengthInM(true, true)));                
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(data.DtAtHorizontalRange.ToString("0.0 K"));
                r++;

                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(GetText("MaxVelocityAt").Replace("xxx", data.HorizontalRange.ToLengthInM(true, true)));                
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(data.MaxTerminalVelocity.ToMpS(true));
                r++;

                s = data.WithCeilingEffect.ToStringTranslated(Program.AppSettings.ReportLanguageCode);
                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(GetText("WithCeilingEffect"));                
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(s);
                r++;
            }

            s = data.DamperOpening;
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("DamperOpening"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(s);
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            // The blade angle reported by this single calculation is written after the damper
            // opening. For HO/VO it is instead the second row, repeated per angle.
            par.AppendText(GetText("BladesAngle"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.BladesAngle);
            r++;

            s = data.DimensionsLegend;
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Dimensions"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(s);
        }

        /// <summary>
        /// Writes the SO table: function, five performance rows, two supply-only rows, damper
        /// opening and dimensions.
        /// </summary>
        private void WriteDetailsTablesForSo(IWSection section, AirDiffuserBase ad)
        {
            string s;
            AirDiffuserDataOut data = ad.GetCalculation();

            int rows = 10;
            // 6 common rows + 2 supply rows (induction, range at 0.2) + 2 closing rows = 10, or 8
            // outside supply mode.
            if (!data.IsWorkingInSupplyMode())
            {
                rows = 8;
            }

            int columns = 2;
            IWTable detailsTable = CreateTable(section, rows, columns, true, true, false, false);

            int r = 0;
            IWParagraph par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Function"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(GetText(ad.DataIn.DiffuserFunction));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Airflow"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.Airflow.ToM3pH(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("EffectiveSurfave"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.EffectiveSurface.ToM2(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("EffectiveVelocity"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.Velocity.ToMpS(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("PressureDrop"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.PressureDrop.ToPascals(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("SoundPower"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.SoundPower.ToDbA(true));
            r++;

            if (data.IsWorkingInSupplyMode())
            {
                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(GetText("Induction"));                
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(data.Induction.ToString("0.0"));
                r++;

                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(GetText("HorizontalRangeAtXmps").Replace("#x.x#", 0.2.ToString("0.0")));
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(data.HorizontalRangeAt0Dot2.ToLengthInM(true, true));
                r++;
            }

            s = data.DamperOpening;
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("DamperOpening"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(s);
            r++;

            s = data.DimensionsLegend;
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Dimensions"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(s);
        }

        /// <summary>
        /// Writes one table for TLA, TLQ and TLL and varies it by product id. TLL values for
        /// airflow and surface get a "/m" suffix. The two range labels use different velocities for
        /// TLL. The vertical range appears as one or two rows depending on the calculation. TLQ
        /// omits the damper-opening row.
        /// </summary>
        private void WriteDetailsTablesForTlaTlqTll(IWSection section, AirDiffuserBase ad)
        {
            string productId = ad.GetProductId();
            AirDiffuserDataOut data = ad.GetCalculation();

            // For TLA the 14 rows are 5 performance rows, 2 horizontal ranges, 2 vertical ranges,
            // DT, ceiling effect, damper opening, airstream outlet and dimensions. TLQ has no
            // damper row, which gives 13.
            int rows = 14;
            bool isTll = productId.StartsWith("TLL");
            if (productId.StartsWith("TLQ") | isTll)
            {
                rows = 13;
            }

            // TLA and TLQ write one vertical-range row, not two, when VerticalRangeAt0Dot5 is not
            // positive; TLL's 13 already counts it that way.
            if (!isTll && !(data.VerticalRangeAt0Dot5 > 0d))
            {
                rows--;
            }

            int columns = 2;
            IWTable detailsTable = CreateTable(section, rows, columns, true, true, false, false);

            int r = 0;
            string s;
            
            IWParagraph par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Airflow"));
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            s = data.Airflow.ToM3pH(true);
            // For TLL the airflow text gets "/m" appended. For example, a formatted airflow of "x"
            // becomes "x/m". The effective surface below gets the same suffix.
            if (isTll)
            {
                s += "/m";
            }

            par.AppendText(s);
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("EffectiveSurfave"));
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            var area = data.EffectiveSurface.ToM2(true);
            if (isTll)
            {
                area += "/m";
            }

            par.AppendText(area);
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("EffectiveVelocity"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.Velocity.ToMpS(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("PressureDrop"));
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.PressureDrop.ToPascals(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("SoundPower"));
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.SoundPower.ToDbA(true));
            r++;

            // The first range row's label shows 1.0 for TLL and 0.5 for TLA/TLQ. The second row's
            // label shows 0.5 for TLL and 0.3 for TLA/TLQ. The values always come from
            // HorizontalRangeAt0Dot5 and HorizontalRangeAt0Dot3 respectively, whichever label is
            // used.
            double terminalVelocity = isTll ? 1 : 0.5;            
            s = GetText("HorizontalRangeAtXmps").Replace("#x.x#", terminalVelocity.ToString("0.0"));
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(s);
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.HorizontalRangeAt0Dot5.ToLengthInM(true, true));
            r++;

            terminalVelocity = isTll ? 0.5 : 0.3;
            s = GetText("HorizontalRangeAtXmps").Replace("#x.x#", terminalVelocity.ToString("0.0"));
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(s);
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.HorizontalRangeAt0Dot3.ToLengthInM(true, true));
            r++;

            // A positive VerticalRangeAt0Dot5 selects two vertical rows, at 0.5 and 0.3. Zero, a
            // negative value or NaN selects the single plain vertical-range row. This is the same
            // test used to reduce the row count above.
            if (data.VerticalRangeAt0Dot5 > 0d)
            {
                s = GetText("VerticalRangeAtXmps").Replace("#x.x#", 0.5.ToString("0.0"));
                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(s);
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(data.VerticalRangeAt0Dot5.ToLengthInM(true, true));
                r++;

                s = GetText("VerticalRangeAtXmps").Replace("#x.x#", 0.3.ToString("0.0"));
                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(s);
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(data.VerticalRangeAt0Dot3.ToLengthInM(true, true));
                r++;
            }
            else
            {
                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(GetText("VerticalRange"));                
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(data.VerticalRange.ToLengthInM(true, true));
                r++;
            }

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText("DT");            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(ad.DataIn.RoomSupplyAirDt.ToString("0.0 K"));
            r++;

            s = data.WithCeilingEffect.ToStringTranslated(Program.AppSettings.ReportLanguageCode);
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("WithCeilingEffect"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(s);
            r++;

            // Only TLQ skips the damper-opening row. This matches its one-row-lower base count.
            // TLA and TLL both write it.
            if (!productId.StartsWith("TLQ"))
            {
                s = data.DamperOpening;
                par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
                par.AppendText(GetText("DamperOpening"));                
                par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
                par.AppendText(s);
                r++;
            }

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("AirstreamOutlet"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(GetText(ad.DataIn.AirStreamOutlet));
            r++;

            s = data.DimensionsLegend;
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Dimensions"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(s);
        }

        /// <summary>
        /// Writes the six-row table shared by TAE, RP-CM, RH and RV: five performance rows and
        /// dimensions. There is no function, mode-dependent or damper row.
        /// </summary>
        private void WriteDetailsTablesForTaeRpRhRv(IWSection section, AirDiffuserBase ad)
        {
            string s;
            AirDiffuserDataOut data = ad.GetCalculation();

            int rows = 6;
            int columns = 2;
            IWTable detailsTable = CreateTable(section, rows, columns, true, true, false, false);

            int r = 0;            
            IWParagraph par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Airflow"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.Airflow.ToM3pH(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("EffectiveSurfave"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.EffectiveSurface.ToM2(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("EffectiveVelocity"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.Velocity.ToMpS(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("PressureDrop"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.PressureDrop.ToPascals(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("SoundPower"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.SoundPower.ToDbA(true));
            r++;

            s = data.DimensionsLegend;
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Dimensions"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(s);
        }

        /// <summary>
        /// Writes the five-row BOX/ table: airflow, effective surface, velocity, pressure drop and
        /// dimensions. It is the only details table without a sound-power row.
        /// </summary>
        private void WriteDetailsTablesForBox(IWSection section, AirDiffuserBase ad)
        {
            AirDiffuserDataOut data = ad.GetCalculation();

            int rows = 5;
            int columns = 2;
            IWTable detailsTable = CreateTable(section, rows, columns, true, true, false, false);

            int r = 0;
            string s;
            
            IWParagraph par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Airflow"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.Airflow.ToM3pH(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("EffectiveSurfave"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.EffectiveSurface.ToM2(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("EffectiveVelocity"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.Velocity.ToMpS(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("PressureDrop"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.PressureDrop.ToPascals(true));
            r++;

            s = data.DimensionsLegend;
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Dimensions"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(s);
        }

        /// <summary>
        /// Writes the seven-row RA table: five performance rows, damper opening and dimensions,
        /// with no mode-dependent rows.
        /// </summary>
        private void WriteDetailsTablesForRa(IWSection section, AirDiffuserBase ad)
        {
            string s;

            AirDiffuserDataOut data = ad.GetCalculation();

            int rows = 7;
            int columns = 2;
            IWTable detailsTable = CreateTable(section, rows, columns, true, true, false, false);

            int r = 0;            
            IWParagraph par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Airflow"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.Airflow.ToM3pH(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("EffectiveSurfave"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.EffectiveSurface.ToM2(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("EffectiveVelocity"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.Velocity.ToMpS(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("PressureDrop"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.PressureDrop.ToPascals(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("SoundPower"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.SoundPower.ToDbA(true));
            r++;

            s = data.DamperOpening;
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("DamperOpening"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(s);
            r++;

            s = data.DimensionsLegend;
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Dimensions"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(s);
        }

        /// <summary>
        /// Writes the six-row table for PSA- and PSU: five performance rows and dimensions.
        /// </summary>
        private void WriteDetailsTablesForPsaPsu(IWSection section, AirDiffuserBase ad)
        {
            string s;
            AirDiffuserDataOut data = ad.GetCalculation();

            int rows = 6;
            int columns = 2;
            IWTable detailsTable = CreateTable(section, rows, columns, true, true, false, false);

            int r = 0;
            
            IWParagraph par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Airflow"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.Airflow.ToM3pH(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("EffectiveSurfave"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.EffectiveSurface.ToM2(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("EffectiveVelocity"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.Velocity.ToMpS(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("PressureDrop"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.PressureDrop.ToPascals(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("SoundPower"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.SoundPower.ToDbA(true));
            r++;

            s = data.DimensionsLegend;
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Dimensions"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(s);
        }

        /// <summary>
        /// Writes the seven-row CRA/CRC table: four performance rows (no sound power), blade angle,
        /// the damper control type and dimensions.
        /// </summary>
        private void WriteDetailsTablesForCraCrc(IWSection section, AirDiffuserBase ad)
        {
            string s;
            AirDiffuserDataOut data = ad.GetCalculation();

            int rows = 7;
            int columns = 2;
            IWTable detailsTable = CreateTable(section, rows, columns, true, true, false, false);

            int r = 0;            
            IWParagraph par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Airflow"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.Airflow.ToM3pH(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("EffectiveSurfave"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.EffectiveSurface.ToM2(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("EffectiveVelocity"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.Velocity.ToMpS(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("PressureDrop"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.PressureDrop.ToPascals(true));
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            // The blade angle comes from the calculation, as in the LO/ writer, and is written as
            // text without formatting.
            par.AppendText(GetText("BladesAngle"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(data.BladesAngle);
            r++;

            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("TipoMando"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            // Each known control type gets its own text; None writes a literal "No". Any
            // other enum value throws, which stops the whole report rather than leaving the cell
            // blank.
            switch (ad.DataIn.DamperControlType)
            {
                case DamperControlType.None:
                    par.AppendText("No");
                    break;

                case DamperControlType.ManualControl:
                    par.AppendText(GetText("DamperControlType.ManualControl"));
                    break;

                case DamperControlType.ToMotorize:
                    par.AppendText(GetText("DamperControlType.ToMotorize"));
                    break;

                case DamperControlType.Motorized:
                    par.AppendText(GetText("DamperControlType.Motorized"));
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            r++;

            s = data.DimensionsLegend;
            par = ((WTextBody)detailsTable[r, 0]).AddParagraph();
            par.AppendText(GetText("Dimensions"));            
            par = ((WTextBody)detailsTable[r, 1]).AddParagraph();
            par.AppendText(s);
        }

        /// <param name="startColIndex">
        /// zero based index inclusive
        /// </param>
        /// <param name="endColIndex">
        /// zero based index inclusive
        /// </param>
        private void MergeTableCellsInRow(IWTable table, int row, int startColIndex, int endColIndex)
        {
            // Both indexes are inclusive. Start equal to end is allowed and merges nothing beyond
            // the single start cell, while start greater than end throws before any cell is
            // changed.
            if (startColIndex > endColIndex)
            {
                throw new ArgumentException("DocReport.MergeTableCellsInRow(): startColIndex can not be greather than endColIndex.");
            }

            // The first cell is marked as the merge start and every following cell up to
            // endColIndex as a continuation. For example, start 1 and end 3 gives cell 1 Start and
            // cells 2 and 3 Continue.
            table[row, startColIndex].CellFormat.HorizontalMerge = CellMerge.Start;
            for (int i = startColIndex + 1; i < endColIndex + 1; i++)
            {
                table[row, i].CellFormat.HorizontalMerge = CellMerge.Continue;
            }
        }

        /// <summary>
        /// Creates a table.
        /// </summary>
        private static IWTable CreateTable(IWSection section, int rows, int columns, bool topBorder = false,           
            bool bottomBorder = false, bool leftBorder = false, bool rightBorder = false)                        
        {
            // Passes the requested size and borders to Helper.CreateTable together with fixed
            // further arguments, including the report's TableWidth. All tables in this class are
            // created through here, so those fixed settings apply to every one of them.
            return Helper.CreateTable(section, rows, columns,topBorder,bottomBorder, leftBorder, rightBorder, false, true, TableWidth, 15);
        }

        /// <summary>
        /// Appends a bold accessories heading and then one line per present accessory, in a fixed
        /// order: damper, mounting, plenum, fixing, then the other-option flags. The heading is
        /// written even when every type is None and no flag is set.
        /// </summary>
        private void WriteAccesories(IWParagraph p, AirDiffuserDataOut data)
        {
            p.AppendText(Environment.NewLine);
            p.AppendText(this.GetText("Accessories")).CharacterFormat.Bold = true;

            // Each damper type with a case adds one translated line. None adds nothing. A value
            // with no case throws ArgumentOutOfRangeException, which stops the rest of the product
            // section from being written.
            switch (data.DamperType)
            {
                case DamperType.Manual:
                    WriteAccesoryLine(p, GetText("DamperType.Manual"));
                    break;

                case DamperType.Motorized:
                    WriteAccesoryLine(p, GetText("DamperType.Motorized"));
                    break;

                case DamperType.SlidingExhaust:
                    WriteAccesoryLine(p, GetText("DamperType.SlidingExhaust"));
                    break;

                case DamperType.SlidingSupply:
                    WriteAccesoryLine(p, GetText("DamperType.SlidingSupply"));
                    break;

                case DamperType.CircularButterfly:
                    WriteAccesoryLine(p, GetText("DamperType.CircularButterfly"));
                    break;

                case DamperType.SquareButterfly:
                    WriteAccesoryLine(p, GetText("DamperType.SquareButterfly"));
                    break;

                case DamperType.None:
                    break;

                case DamperType.Sliding:
                    WriteAccesoryLine(p, GetText("DamperType.Sliding"));
                    break;

                case DamperType.CircularW:
                    WriteAccesoryLine(p, GetText("DamperType.CircularW"));
                    break;

                case DamperType.Nozzle:
                    WriteAccesoryLine(p, GetText("DamperType.Nozzle"));
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Mounting follows the same rule: one line per known type, nothing for None, and an
            // exception for any other value.
            switch (data.MountingType)
            {
                case MountingType.Frame:
                    WriteAccesoryLine(p, GetText("MountingType.Frame"));
                    break;

                case MountingType.Bridge:
                    WriteAccesoryLine(p, GetText("MountingType.Bridge"));
                    break;

                case MountingType.BridgeWithoutPlenum:
                    WriteAccesoryLine(p, GetText("MountingType.BridgeWithoutPlenum"));
                    break;

                case MountingType.BridgeButterflyDamper:
                    WriteAccesoryLine(p, GetText("MountingType.BridgeButterflyDamper"));
                    break;

                case MountingType.FrameWithFilter:
                    WriteAccesoryLine(p, GetText("MountingType.FrameWithFilter"));
                    break;

                case MountingType.None:
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Plenum types work the same way. Horizontal and vertical variants each have their own
            // text key.
            switch (data.PlenumType)
            {
                case PlenumType.HorizontalCircularNeck:
                    WriteAccesoryLine(p, GetText("PlenumType.HorizontalCircularNeck"));
                    break;

                case PlenumType.VerticalCircularNeck:
                    WriteAccesoryLine(p, GetText("PlenumType.VerticalCircularNeck"));
                    break;

                case PlenumType.HorizontalWithoutRegulation:
                    WriteAccesoryLine(p, GetText("PlenumType.HorizontalWithoutRegulation"));
                    break;

                case PlenumType.VerticalWithoutRegulation:
                    WriteAccesoryLine(p, GetText("PlenumType.VerticalWithoutRegulation"));
                    break;

                case PlenumType.HorizontalRegulation:
                    WriteAccesoryLine(p, GetText("PlenumType.HorizontalRegulation"));
                    break;

                case PlenumType.VerticalRegulation:
                    WriteAccesoryLine(p, GetText("PlenumType.VerticalRegulation"));
                    break;

                case PlenumType.None:
                    break;

                default: throw new ArgumentOutOfRangeException();
            }

            // Fixing type adds a line only for Concealed or Visible. None is skipped and any other
            // value throws.
            switch (data.FixingType)
            {
                case FixingType.Concealed:
                    WriteAccesoryLine(p, GetText("FixingType.Concealed"));
                    break;

                case FixingType.Visible:
                    WriteAccesoryLine(p, GetText("FixingType.Visible"));
                    break;

                case FixingType.None:
                    break;

                default: throw new ArgumentOutOfRangeException();
            }

            // A null OtherOptions adds no lines. Otherwise each set flag adds its own line in the
            // order shown, so several flags give several lines. The key names do not always match
            // the flag names, such as "PairOfTerminalPieces" and "Filtro".
            if (data.OtherOptions != null)
            {
                if (data.OtherOptions.AccessHatch)
                {
                    WriteAccesoryLine(p, GetText("AccessHatch"));
                }

                if (data.OtherOptions.ThermoacusticInsulation)
                {
                    WriteAccesoryLine(p, GetText("ThermoacusticInsulation"));
                }

                if (data.OtherOptions.PairOfTerminalExtremities)
                {
                    WriteAccesoryLine(p, GetText("PairOfTerminalPieces"));
                }

                if (data.OtherOptions.MetallicScreenAgainstInsects)
                {
                    WriteAccesoryLine(p, GetText("MetallicScreenAgainstInsects"));
                }

                if (data.OtherOptions.FilterHousing)
                {
                    WriteAccesoryLine(p, GetText("FilterHousing"));
                }

                if (data.OtherOptions.Filter)
                {
                    WriteAccesoryLine(p, GetText("Filtro"));
                }
            }
        }

        /// <summary>
        /// Starts a new line in the same paragraph and writes the description followed by a period.
        /// Every accessory therefore appears on its own line under the bold heading.
        /// </summary>
        private void WriteAccesoryLine(IWParagraph p, string accesoryDescription)
        {
            p.AppendText(Environment.NewLine);
            p.AppendText($"{accesoryDescription}.");
        }
    }
}
