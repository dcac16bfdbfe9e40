/*
 * Computes the performance data for one air terminal product from its configuration and lookup
 * tables. CreateAirDiffuser maps a product id to a concrete subclass, and its constructor loads
 * that id's configuration row: the size table name, the coefficient table name and the flags in
 * Properties. GetCalculation turns one input into a result. It looks up the effective surface in
 * the size table, then works out velocity and its allowed range, pressure drop, sound power, air
 * ranges, temperature differences and dimension data, mostly through abstract or virtual members
 * the subclasses supply. The static GetAirDiffuserCalculations overloads repeat GetCalculation
 * over every matching size. Other helpers derive default inputs, airflow and pressure drop ranges,
 * and an airflow for a target pressure drop.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORRELIO.EasyAirDiffusers.AirIntakes;
using TORRELIO.EasyAirDiffusers.Circulars;
using TORRELIO.EasyAirDiffusers.Common;
using TORRELIO.EasyAirDiffusers.Data;
using TORRELIO.EasyAirDiffusers.Dampers;
using TORRELIO.EasyAirDiffusers.Grilles;
using TORRELIO.EasyAirDiffusers.Linears;
using TORRELIO.EasyAirDiffusers.Nozzles;
using TORRELIO.EasyAirDiffusers.Plenum;
using TORRELIO.EasyAirDiffusers.Rectangulars;
using TORRELIO.EasyAirDiffusers.Rotationals;
using TORRELIO.EasyAirDiffusers.Services;

namespace TORRELIO.EasyAirDiffusers
{
    /// <summary>
    /// The attribute marks the whole instance for serialization, including the table names that
    /// Init loads.
    /// </summary>
    [Serializable()]
    public abstract class AirDiffuserBase
    {
        /// <summary>
        /// Name of the per-product size table, with columns such as Id, L, H, Slots,
        /// EffectiveSurface, DimsImageFileName and DimsLegend. Init sets it once from the
        /// configuration row, and GetDataTable reads it.
        /// </summary>
        private string _dataTableName;
        /// <summary>
        /// Name of the coefficient table that GetCalcDataTable returns; GetTorrelioFunction looks
        /// up its rows by Id.
        /// </summary>
        private string _calcsTableName;
        /// <summary>
        /// Configuration key for this instance. CreateAirDiffuser maps several ids to one subclass,
        /// and this value is what tells them apart at run time.
        /// </summary>
        private readonly string _productId;

        /// <summary>
        /// GetCalculation calls this first, before any size or range check, so it runs even for
        /// inputs that later fail.
        /// </summary>
        public abstract string GetProductCode(AirDiffuserDataIn dataIn);
        /// <summary>
        /// Receives the result filled so far, which by then holds velocity, pressure drop, sound
        /// power, the ceiling effect flag and the horizontal ranges.
        /// </summary>
        internal abstract double GetMaxTerminalAirVelocity(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut);
        /// <summary>
        /// Called with the ceiling effect flag of the result, not of the input, and with the
        /// result's HorizontalRange.
        /// </summary>
        internal abstract double GetDtAtHorizontalRange(bool withCeilingEffect, double roomSupplyAirDt, double horizontalRange);
        protected abstract double GetCriticalVelocityWithCeilingEffect(double roomSupplyAirDt);
        internal abstract void FillDefaultDataInWithDefaultOptions(AirDiffuserDataIn defaultAirDiffuserDataIn);
        internal abstract void FillWithPrice(AirDiffuserDataOut airDiffuserDataOut);
        /// <summary>
        /// Takes a velocity in m/s. GetCalculation passes the rounded value from GetAirVelocity,
        /// while GetPressureDropRange and GetPressureDropByAirflow pass other velocities for the
        /// same input.
        /// </summary>
        internal abstract double GetPressureDrop(AirDiffuserDataIn dataIn, double mps);
        internal abstract double GetInduction(AirDiffuserDataIn dataIn);
        /// <summary>
        /// Called after PressureDrop and WithCeilingEffect are set on the result, so an override
        /// can read them.
        /// </summary>
        internal abstract double GetSoundPower(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut);

        /// <summary>
        /// Loaded in Init. Its Use flags decide which size scheme each method applies (width and
        /// height, commercial sizes, or width and slots) and which option lists are offered.
        /// </summary>
        public AirDiffuserProperties Properties { get; private set; }

        /// <summary>
        /// GetCalculation(AirDiffuserDataIn) sets this to each input it receives, so after a batch
        /// run it holds the last input used.
        /// </summary>
        public AirDiffuserDataIn DataIn { get; set; }

        /// <summary>
        /// Internal, so instances come from CreateAirDiffuser or from subclasses in this assembly.
        /// </summary>
        internal AirDiffuserBase(string productId)
        {
            _productId = productId;

            // Runs inside the base constructor, before any subclass constructor body, so
            // Properties and the table names are ready when that body runs. Init reads Rows[0] of
            // the matching configuration row, so an id missing from the configuration table makes
            // construction throw.
            Init();
        }

        public string GetProductId()
        {
            return _productId;
        }

        public AirDiffuserModelInfo GetModelInfo()
        {
            return AirDiffuserModelInfo.GetModelInfo(GetProductId());
        }

        /// <summary>
        /// Maps a product id to its subclass and passes the id on. Several ids share a class, for
        /// example "LO/A" and "LO/BD" both give LoSupplyGrille, and the instance then loads the
        /// configuration row for its own id.
        /// </summary>
        public static AirDiffuserBase CreateAirDiffuser(string productId)
        {
            switch (productId)
            {
                case "HO":
                    {
                        return new Ho(productId);
                    }
                case "VO":
                    {
                        return new PaintedGrille(productId);
                    }
                case "H1":
                    {
                        return new H1(productId);
                    }
                case "V1":
                    {
                        return new StandardGrille(productId);
                    }
                case "H2":
                    {
                        return new H2(productId);
                    }
                case "V2":
                    {
                        return new StandardGrilleVariant(productId);
                    }
                case "HV":
                    {
                        return new HvSupplyGrille(productId);
                    }
                case "VH":
                    {
                        return new MotorizedDamperGrille(productId);
                    }
                case "SO/A":
                case "SO/AD":
                    {
                        return new SlotGrille(productId);
                    }
                case "LO/A":
                case "LO/B":
                case "LO/AD":
                case "LO/BD":
                    {
                        return new LoSupplyGrille(productId);
                    }
                case "MIN-AWT":
                    {
                        return new MinAwt(productId);
                    }
                case "AWT-M/...-C":
                case "AWT-M/...-R":
                case "AWT-F/...-C":
                case "AWT-F/...-R":
                    {
                        return new Awt(productId);
                    }
                case "STAR.TR/...":
                case "STAR.TR/...-PMD":
                case "STAR.TR/...-PL/H":
                    {
                        return new StarTr(productId);
                    }
                case "DC-YET CB":
                    {
                        return new SlotLinearDiffuser(productId);
                    }
                case "DC-YET":
                    {
                        return new SlotLinearDiffuser(productId);
                    }
                case "TLAT":
                case "TLA-M":
                case "TLA":
                    {
                        return new DamperNozzle(productId);
                    }
                case "TLL":
                    {
                        return new PlainNozzle(productId);
                    }
                case "TLQT":
                case "TLQ":
                    {
                        return new FixedDamperNozzle(productId);
                    }
                case "DR50":
                    {
                        return new Dr50(productId);
                    }
                case "DR75":
                    {
                        return new Dr75(productId);
                    }
                case "DC75ND":
                    {
                        return new Dc75(productId);
                    }
                case "DRZ":
                    {
                        return new CircularDiffuser(productId);
                    }
                case "TAE":
                    {
                        return new RectangularAirIntake(productId);
                    }
                case "RP-CM":
                    return new RpExhaustGrille(productId);
                case "RA":
                    {
                        return new RaExhaustGrille(productId);
                    }
                case "RA.TA":
                    {
                        return new RaTaFilterExhaustGrille(productId);
                    }
                case "PSA-I":
                    return new Psa(productId);
                case "PSA-E":
                    {
                        return new Psa(productId);
                    }
                case "PSU":
                    {
                        return new Psu(productId);
                    }
                case "CRA":
                    {
                        return new Cra(productId);
                    }
                case "CRC":
                    {
                        return new Crc(productId);
                    }
                case "DL75 1":
                    {
                        return new Dl75(productId);
                    }
                case "DL75 2":
                    {
                        return new Dl75(productId);
                    }
                case "BOX/A":
                    {
                        return new Box(productId);
                    }
                case "BOX/L":
                    {
                        return new Box(productId);
                    }
                case "BOX/C":
                    {
                        return new Box(productId);
                    }
                case "RH":
                    {
                        return new RhExhaustGrille(productId);
                    }
                case "RV":
                    {
                        return new RvExhaustGrille(productId);
                    }
                case "VHC":
                    {
                        return new FinishedSlidingGrille(productId);
                    }
                case "VOC":
                    {
                        return new Voc(productId);
                    }
                // Ids outside this list are rejected here, before any table access.
                default:
                    {
                        throw new NotSupportedException("productId not supported.");
                    }
            }
        }

        public static List<AirDiffuserModelInfo> GetSupportedAirDiffuserModels()
        {
            return AirDiffuserModelInfo.GetSupportedAirDiffuserModels();
        }

        /// <summary>
        /// Builds results for every width and height, or width and slot count, that the relations
        /// allow. A relation of "=" keeps the input value; any other string keeps every supported
        /// value not above it. Inputs whose calculation has errors are left out, so the list can be
        /// empty.
        /// </summary>
        public static List<AirDiffuserDataOut>
            GetAirDiffuserCalculations(AirDiffuserBase airDiffuserTemplate, AirDiffuserDataIn dataIn,
                                       string widthRelation, string heightOrSlotsRelation)
        {
            // One clone is reused for every candidate and only its size fields change per round.
            // The caller's input is never modified.
            AirDiffuserDataIn clonedIn = dataIn.Clone();
            List<AirDiffuserDataOut> airDiffusersList = new List<AirDiffuserDataOut>();

            // Supported widths come sorted ascending, so results are ordered by width, then by
            // height or slots. Example: supported widths 300, 600 and 900 with input width 700 and
            // a non-"=" relation give 300 and 600.
            List<int> widths = new List<int>();
            if (widthRelation == "=")
                widths = new List<int> { dataIn.Width };
            else
            {
                //less or equal
                var supportedWidths = airDiffuserTemplate.GetSupportedWidths();
                foreach (int supportedWidth in supportedWidths)
                {
                    if (supportedWidth <= dataIn.Width)
                        widths.Add(supportedWidth);
                }
            }

            if (airDiffuserTemplate.Properties.UseLengthAndSlotsSizes)
            {
                // The table keys sizes as "600x3V" or as "3/600", as CreateDefaultDataIn reads them.
                string sizeFormat = airDiffuserTemplate.GetSupportedCommercialSizes()[0].Contains("x") ? "{0}x{1}V" : "{1}/{0}";
                //use slots along with length
                foreach (int width in widths)
                {
                    List<int> slotsCollection = new List<int>();
                    // Slot counts are read for this width only, so each width can offer a
                    // different slot list.
                    if (heightOrSlotsRelation == "=")
                        slotsCollection.Add(dataIn.Slots);
                    else
                    {
                        //less or equal
                        var supportedSlots = airDiffuserTemplate.GetSupportedSlots(width);
                        foreach (int supportedSlot in supportedSlots)
                        {
                            if (supportedSlot <= dataIn.Slots)
                                slotsCollection.Add(supportedSlot);
                        }
                    }

                    foreach (int slots in slotsCollection)
                    {
                        clonedIn.Width = width;
                        clonedIn.Slots = slots;
                        // Builds the table key in the table's own form, for example width 600 and
                        // 3 slots give "600x3V" or "3/600". It must match the Id column for the
                        // lookup to succeed.
                        clonedIn.CommercialSize = string.Format(sizeFormat, width.ToString("0"), slots.ToString("0"));

                        // The template instance is shared, so after this loop its DataIn holds the
                        // reused clone.
                        AirDiffuserDataOut dOut = airDiffuserTemplate.GetCalculation(clonedIn);
                        if (!dOut.HasErrors())
                            airDiffusersList.Add(dOut);
                    }
                }
            }
            else
            {
                //use height along with length
                foreach (int width in widths)
                {
                    List<int> heights = new List<int>();
                    // Heights are read for this width only, ascending. A width with no height at
                    // or below the input height adds no candidates.
                    if (heightOrSlotsRelation == "=")
                        heights.Add(dataIn.Height);
                    else
                    {
                        //less or equal
                        var supportedHeights = airDiffuserTemplate.GetSupportedHeights(width);
                        foreach (int supportedHeight in supportedHeights)
                        {
                            if (supportedHeight <= dataIn.Height)
                                heights.Add(supportedHeight);
                        }
                    }

                    foreach (int height in heights)
                    {
                        clonedIn.Width = width;
                        clonedIn.Height = height;

                        AirDiffuserDataOut dOut = airDiffuserTemplate.GetCalculation(clonedIn);
                        if (!dOut.HasErrors())
                            airDiffusersList.Add(dOut);
                    }
                }
            }

            return airDiffusersList;
        }

        /// <summary>
        /// Variant for products sized by commercial size. With any relation other than "=", it
        /// walks the sizes in the order GetSupportedCommercialSizes returns them and stops after
        /// the input size. Example: sizes A, B, C with input B give A and B; a size not in the list
        /// gives all three.
        /// </summary>
        public static List<AirDiffuserDataOut>
            GetAirDiffuserCalculations(AirDiffuserBase airDiffuserTemplate, AirDiffuserDataIn dataIn,
                                       string sizeRelation)
        {
            AirDiffuserDataIn clonedIn = dataIn.Clone();
            List<AirDiffuserDataOut> airDiffusersList = new List<AirDiffuserDataOut>();

            List<string> commercialSizes = new List<string>();
            // With "=", only the input size is calculated, even if unlisted. GetCalculation then
            // reports a SizeLimit error for it, and it is dropped.
            if (sizeRelation == "=")
                commercialSizes = new List<string> { dataIn.CommercialSize };
            else
            {
                //less or equal
                foreach (string keySize in airDiffuserTemplate.GetSupportedCommercialSizes())
                {
                    if (keySize != dataIn.CommercialSize)
                        commercialSizes.Add(keySize);
                    else
                    {
                        commercialSizes.Add(keySize);
                        break;
                    }
                }
            }

            // Each size is calculated with the rest of the input unchanged, and failing sizes are
            // dropped.
            foreach (string commercialSize in commercialSizes)
            {
                clonedIn.CommercialSize = commercialSize;

                AirDiffuserDataOut dOut = airDiffuserTemplate.GetCalculation(clonedIn);
                if (!dOut.HasErrors())
                    airDiffusersList.Add(dOut);
            }

            return airDiffusersList;
        }

        /// <summary>
        /// Devuelve los anchos soportados.
        /// </summary>
        /// <returns>Lista con los anchos soportados.</returns>
        public List<int> GetSupportedWidths()
        {
            return GetSupportedWidthsPrivate();
        }

        /// <summary>
        /// Devuelve las alturas soportadas en función del ancho dado.
        /// </summary>
        /// <param name="width">Ancho.</param>
        /// <returns>Lista con las alturas soportadas.</returns>
        public List<int> GetSupportedHeights(int width)
        {
            return GetSupportedHeightsPrivate(width);
        }

        /// <summary>
        /// Devuelve las ranuras soportadas en función del ancho dado.
        /// </summary>
        /// <param name="width">Ancho.</param>
        /// <returns>Lista con las ranuras soportadas.</returns>
        public List<int> GetSupportedSlots(int width)
        {
            return GetSupportedSlotsPrivate(width);
        }

        /// <summary>
        /// Devuelve los tamaños comerciales soportados.
        /// </summary>
        /// <returns>Lista con los tamaños comerciales soportados.</returns>
        public List<string> GetSupportedCommercialSizes()
        {
            return GetSupportedCommercialSizesPrivate();
        }

        /// <summary>
        /// Uses the DataIn property, which must already be set; the call stores that same object
        /// again.
        /// </summary>
        public AirDiffuserDataOut GetCalculation()
        {
            return GetCalculation(DataIn);
        }

        /// <summary>
        /// Fills the result in a fixed order and returns early at the first failed check (size,
        /// velocity, horizontal range or temperature difference), leaving later fields unset.
        /// Earlier steps feed later ones: the velocity drives pressure drop and ranges, and the
        /// overrides for sound power, terminal velocity and vertical ranges receive the partly
        /// filled result.
        /// </summary>
        public AirDiffuserDataOut GetCalculation(AirDiffuserDataIn dIn)
        {
            // Stores the input as the current DataIn, which the public helpers that take no input
            // (the DC-YET pressure drops and sound powers) read.
            DataIn = dIn;

            // Identity and size fields are copied first, so even an error result shows which size
            // was tried.
            var dataOut = new AirDiffuserDataOut
            {
                ProductCode = GetProductCode(dIn),
                Height = dIn.Height,
                Width = dIn.Width,
                Slots = dIn.Slots,
                CommercialSize = dIn.CommercialSize,
                DiffuserFunction = dIn.DiffuserFunction
            };
            double iAirflowM3Ph = dIn.Airflow;
            dataOut.Airflow = iAirflowM3Ph;

            double effectiveSurface;
            // Any exception from the size lookup is turned into a SizeLimit error instead of being
            // thrown. That includes the ArgumentOutOfRangeException for unsupported sizes.
            try
            {
                effectiveSurface = GetEffectiveSurface(dIn);
            }
            catch (Exception)
            {
                dataOut.SetError((int)AirDiffuserErrors.SizeLimit, "Dimensiones del difusor fuera de rango");
                return dataOut;
            }
            dataOut.EffectiveSurface = effectiveSurface;

            // Example: 720 m³/h on 0.1 m² gives 0.2 m³/s / 0.1 m² = 2.0 m/s.
            double velocity = GetAirVelocity(iAirflowM3Ph, effectiveSurface);
            dataOut.Velocity = velocity;
            
            // A copy of the allowed range is stored in the result even when the velocity then
            // fails, so callers can show the limits.
            TorrelioInterval velocityInterval = GetAirVelocityRange();
            dataOut.VelocityInterval = velocityInterval.Clone();
            if (!velocityInterval.Contains(velocity))
            {
                dataOut.SetError((int)AirDiffuserErrors.Velocity, "Velocidad de paso de aire fuera de rango.");
                return dataOut;
            }
            
            // Ceiling effect applies only in supply mode and never with the "100V" outlet;
            // otherwise the input flag is taken as given.
            if (dIn.IsWorkingInSupplyMode())
            {
                if (dIn.AirStreamOutlet == "100V")
                    dataOut.WithCeilingEffect = false;
                else
                    dataOut.WithCeilingEffect = dIn.WithCeilingEffect;
            }
            else
                dataOut.WithCeilingEffect = false;
            // Pressure drop uses the velocity already rounded to two decimals.
            double pressureDrop = GetPressureDrop(dIn, velocity);
            dataOut.PressureDrop = pressureDrop;
            dataOut.SoundPower = GetSoundPower(dIn, dataOut);

            // Products that take the horizontal range as input check it against stored limits. The
            // others compute ranges at fixed terminal velocities instead, and HorizontalRange is
            // not set here for them.
            if (Properties.UseHorizontalRangeAsInput)
            {
                dataOut.HorizontalRange = dIn.HorizontalRange;
                // A negative input range skips the check and passes on unchecked into
                // DtAtHorizontalRange.
                if (dIn.HorizontalRange >= 0d)
                {
                    //checking horizontal range range is mandatory
                    TorrelioInterval horizontalRangeInterval = GetHorizontalRangeInterval();
                    dataOut.HorizontalRangeInterval = horizontalRangeInterval.Clone();
                    if (!horizontalRangeInterval.Contains(dataOut.HorizontalRange))
                    {
                        dataOut.SetError((int)AirDiffuserErrors.HorizontalRange,
                                      "Alcance horizontal de la vena de aire del difusor fuera de rango.");
                        return dataOut;
                    }
                }
            }
            else
            {
                // The 0.2, 0.3 and 0.5 m/s values go through guarded wrappers, while 0.37 m/s
                // calls the virtual method directly.
                dataOut.HorizontalRangeAt0Dot2 = GetHorizontalRangeAt0Dot2Mps(dIn, velocity);
                dataOut.HorizontalRangeAt0Dot3 = GetHorizontalRangeAt0Dot3Mps(dIn, velocity);
                dataOut.HorizontalRangeAt0Dot37 = GetHorizontalRangeAt0Dot37Mps(dIn, velocity);
                dataOut.HorizontalRangeAt0Dot5 = GetHorizontalRangeAt0Dot5Mps(dIn, velocity);
            }

            // Both overrides here see the result as filled up to this point.
            dataOut.MaxTerminalVelocity = GetMaxTerminalAirVelocity(dIn, dataOut);

            dataOut.Induction = GetInduction(dIn);

            // The temperature difference is checked after induction, so an error result still
            // carries the fields above. The check runs for every product, whatever
            // Properties.UseDt holds.
            TorrelioInterval dtInterval = GetRoomSupplyAirDtRange();
            if (!dtInterval.Contains(dIn.RoomSupplyAirDt))
            {
                dataOut.SetError((int)AirDiffuserErrors.RoomSupplyAirDt,
                              "DT (sala - aire salida) fuera de rango admisible.");
                return dataOut;
            }
            // This uses the ceiling effect flag of the result, which the "100V" outlet and the
            // non-supply modes turn off. The same holds for the critical velocity below.
            dataOut.DtAtHorizontalRange = GetDtAtHorizontalRange(dataOut.WithCeilingEffect, dIn.RoomSupplyAirDt, dataOut.HorizontalRange);

            // The vertical range is nullable and stays null unless a subclass overrides
            // GetVerticalRange.
            dataOut.VerticalRange = GetVerticalRange(dIn, dataOut);
            dataOut.VerticalRangeAt0Dot3 = GetVerticalRangeAt0Dot3Mps(dIn, dataOut);
            dataOut.VerticalRangeAt0Dot5 = GetVerticalRangeAt0Dot5Mps(dIn, dataOut);
            dataOut.CriticalVelocity = GetCriticalVelocity(dataOut.WithCeilingEffect, dIn.RoomSupplyAirDt);

            dataOut.BladesAngle = dIn.BladeOption;
            dataOut.DamperOpening = dIn.DamperOption;

            // The dictionary must hold both "FileName" and "Legend", or the indexers below throw.
            // Exceptions from this lookup are not caught here, unlike those from the surface
            // lookup.
            Dictionary<string, string> dimData = GetDimensionsData(dIn);
            dataOut.DimensionsImageFileName = dimData["FileName"];
            dataOut.DimensionsLegend = dimData["Legend"];

            dataOut.DamperType = dIn.DamperType;
            dataOut.MountingType = dIn.MountingType;
            dataOut.FixingType = dIn.FixingType;
            dataOut.PlenumType = dIn.PlenumType;
            dataOut.FinishType = dIn.FinishType;
            dataOut.DamperControlType = dIn.DamperControlType;

            dataOut.OtherOptions = dIn.OtherOptions.Clone();

            return dataOut;
        }

        /// <summary>
        /// Converts m³/h to m³/s and divides by the effective surface in m², rounding to two
        /// decimals. Velocities are compared with their range after this rounding.
        /// </summary>
        internal double GetAirVelocity(double airFlowM3Ph, double effectiveSurface)
        {
            double airflowM3Ps = airFlowM3Ph/3600;

            return Math.Round(airflowM3Ps/effectiveSurface, 2);
        }

        /// <summary>
        /// Overload that looks up the surface itself. An unsupported size throws here, as nothing
        /// in this path catches it.
        /// </summary>
        internal double GetAirVelocity(AirDiffuserDataIn dataIn)
        {
            double effectiveSurface = GetEffectiveSurface(dataIn);
            double iAirflowM3Ph = dataIn.Airflow;

            return GetAirVelocity(iAirflowM3Ph, effectiveSurface);
        }

        /// <summary>
        /// Looks up one size row and returns its EffectiveSurface. Commercial and slot products
        /// match on the Id column; the others need a listed width and a height listed for that
        /// width. Unsupported sizes throw ArgumentOutOfRangeException before the filter is built.
        /// Example: width 600 and height 300 give the filter "L=600 AND H=300".
        /// </summary>
        internal virtual double GetEffectiveSurface(AirDiffuserDataIn dataIn)
        {
            DataTable dataTable = GetDataTable();

            string filter;
            // Slot products are matched by Id here too. GetAirDiffuserCalculations builds that Id
            // from width and slots before each call.
            if (Properties.UseCommercialSizes || Properties.UseLengthAndSlotsSizes)
            {
                if (!GetSupportedCommercialSizesPrivate().Contains(dataIn.CommercialSize))
                    throw new ArgumentOutOfRangeException("dataIn");

                filter = string.Format("Id='{0}'", dataIn.CommercialSize);
            }
            else
            {
                if (!GetSupportedWidths().Contains(dataIn.Width))
                    throw new ArgumentOutOfRangeException("dataIn");

                if (!GetSupportedHeights(dataIn.Width).Contains(dataIn.Height))
                    throw new ArgumentOutOfRangeException("dataIn");

                filter = string.Format("L={0} AND H={1}", dataIn.Width, dataIn.Height);
            }

            // The first matching row is used; the checks above are what keep Rows[0] from being
            // missing.
            DataTable fDataTable = DataBase.Select(dataTable, filter);
            return Convert.ToDouble(fDataTable.Rows[0]["EffectiveSurface"]);
        }

        /// <summary>
        /// Returns the dimension image file name and legend for a size. Unlike GetEffectiveSurface,
        /// slot products are matched here by L and Slots. Their Width and Slots must therefore
        /// agree with the size table, not just their CommercialSize.
        /// </summary>
        internal virtual Dictionary<string, string> GetDimensionsData(AirDiffuserDataIn dataIn)
        {
            var dataTable = GetDataTable();

            string filter;
            if (Properties.UseCommercialSizes)
            {
                if (!GetSupportedCommercialSizesPrivate().Contains(dataIn.CommercialSize))
                    throw new ArgumentOutOfRangeException("dataIn");

                filter = string.Format("Id='{0}'", dataIn.CommercialSize);
            }
            else if (Properties.UseLengthAndSlotsSizes)
            {
                if (!GetSupportedWidths().Contains(dataIn.Width))
                    throw new ArgumentOutOfRangeException("dataIn");

                if (!GetSupportedSlots(dataIn.Width).Contains(dataIn.Slots))
                    throw new ArgumentOutOfRangeException("dataIn");

                filter = string.Format("L={0} AND Slots={1}", dataIn.Width, dataIn.Slots);
            }
            else
            {
                if (!GetSupportedWidths().Contains(dataIn.Width))
                    throw new ArgumentOutOfRangeException("dataIn");

                if (!GetSupportedHeights(dataIn.Width).Contains(dataIn.Height))
                    throw new ArgumentOutOfRangeException("dataIn");

                filter = string.Format("L={0} AND H={1}", dataIn.Width, dataIn.Height);
            }

            DataTable fDataTable = DataBase.Select(dataTable, filter);
            string fileName = fDataTable.Rows[0]["DimsImageFileName"].ToString();
            string legend = fDataTable.Rows[0]["DimsLegend"].ToString();

            return new Dictionary<string, string> {{"FileName", fileName}, {"Legend", legend}};
        }

        /// <summary>
        /// These three wrappers return 0 when the horizontal range is an input, so the Custom
        /// overrides are reached only for products that compute the range.
        /// </summary>
        internal double GetHorizontalRangeAt0Dot2Mps(AirDiffuserDataIn dataIn, double effectiveVelocityMps)
        {
            if (!Properties.UseHorizontalRangeAsInput)
                return GetHorizontalRangeAt0Dot2MpsCustom(dataIn, effectiveVelocityMps);

            return 0d;
        }

        internal double GetHorizontalRangeAt0Dot3Mps(AirDiffuserDataIn dataIn, double effectiveVelocityMps)
        {
            if (!Properties.UseHorizontalRangeAsInput)
                return GetHorizontalRangeAt0Dot3MpsCustom(dataIn, effectiveVelocityMps);

            return 0d;
        }

        internal double GetHorizontalRangeAt0Dot5Mps(AirDiffuserDataIn dataIn, double effectiveVelocityMps)
        {
            if (!Properties.UseHorizontalRangeAsInput)
                return GetHorizontalRangeAt0Dot5MpsCustom(dataIn, effectiveVelocityMps);

            return 0d;
        }

        /// <summary>
        /// Virtual and unguarded; products without an override get -999.
        /// </summary>
        public virtual double GetHorizontalRangeAt0Dot37Mps(AirDiffuserDataIn dataIn, double effectiveVelocityMps)
        {
            return -999d;
        }

        /// <summary>
        /// Returns 0 for products that do not override these ranges.
        /// </summary>
        internal virtual double GetHorizontalRangeAt0Dot2MpsCustom(AirDiffuserDataIn dataIn, double effectiveVelocityMps)
        {
            return 0d;
        }

        internal virtual double GetHorizontalRangeAt0Dot3MpsCustom(AirDiffuserDataIn dataIn, double effectiveVelocityMps)
        {
            return 0d;
        }

        internal virtual double GetHorizontalRangeAt0Dot5MpsCustom(AirDiffuserDataIn dataIn, double effectiveVelocityMps)
        {
            return 0d;
        }

        /// <summary>
        /// Reads rows "VeffMin" and "VeffMax" of the coefficient table and evaluates each at 0, so
        /// the limits do not depend on size or airflow.
        /// </summary>
        public virtual TorrelioInterval GetAirVelocityRange()
        {
            ITorrelioFunction vMin = GetTorrelioFunction("VeffMin");
            double min = vMin.Evaluate(0);

            ITorrelioFunction vMax = GetTorrelioFunction("VeffMax");
            double max = vMax.Evaluate(0);

            return new TorrelioInterval(min, max);
        }

        /// <summary>
        /// Devuelve el rango de caudales admisibles dependiendo de la dimensión del difusor (habitualmente por definición geométrica).
        /// </summary>
        /// <param name="dataIn">Parámetros de entrada con la dimensión del difusor.</param>
        /// <returns>Rango de caudales admisibles.</returns>
        public TorrelioInterval GetAirflowRange(AirDiffuserDataIn dataIn)
        {
            // Converts the velocity limits into airflow limits for this size through GetAirflow.
            // The lower end is rounded up and the upper end down, so the whole-number interval
            // lies within the unrounded one. CreateDefaultDataIn takes its default airflow from
            // the lower end.
            TorrelioInterval velRange = GetAirVelocityRange();
            double effS = GetEffectiveSurface(dataIn);

            double airflowAtMinVelocity = Math.Ceiling(CalculationServices.GetAirflow(velRange.MinValue, effS));
            double airflowAtMaxVelocity = Math.Floor(CalculationServices.GetAirflow(velRange.MaxValue, effS));

            return new TorrelioInterval(airflowAtMinVelocity, airflowAtMaxVelocity);
        }

        /// <summary>
        /// Pressure drops at the two velocity limits for this input, with the minimum-velocity
        /// value as the interval's first bound.
        /// </summary>
        public TorrelioInterval GetPressureDropRange(AirDiffuserDataIn dataIn)
        {
            TorrelioInterval veloRange = GetAirVelocityRange();
            double pressureDropAtMinVelocity = GetPressureDrop(dataIn, veloRange.MinValue);
            double pressureDropAtMaxVelocity = GetPressureDrop(dataIn, veloRange.MaxValue);

            return new TorrelioInterval(pressureDropAtMinVelocity, pressureDropAtMaxVelocity);
        }

        /// <summary>
        /// Returns (0, 0) when the horizontal range is computed rather than input, so a default
        /// input then gets a horizontal range of 0.
        /// </summary>
        public virtual TorrelioInterval GetHorizontalRangeInterval()
        {
            if (!Properties.UseHorizontalRangeAsInput)
                return new TorrelioInterval(0, 0);

            ITorrelioFunction hMin = GetTorrelioFunction("HorizontalRangeMin");
            double min = hMin.Evaluate(0);

            ITorrelioFunction hMax = GetTorrelioFunction("HorizontalRangeMax");
            double max = hMax.Evaluate(0);

            return new TorrelioInterval(min, max);
        }

        /// <summary>
        /// Needed by every product, since GetCalculation always checks the temperature difference
        /// against it. Rows "DT_RangeMax" and "DT_RangeMin" are each evaluated at 0.
        /// </summary>
        public virtual TorrelioInterval GetRoomSupplyAirDtRange()
        {
            var dtInterval = new TorrelioInterval();

            ITorrelioFunction hMaxDt = GetTorrelioFunction("DT_RangeMax");
            dtInterval.MaxValue = hMaxDt.Evaluate(0);

            ITorrelioFunction hMinDt = GetTorrelioFunction("DT_RangeMin");
            dtInterval.MinValue = hMinDt.Evaluate(0);

            return dtInterval;
        }

        /// <summary>
        /// By default there is no vertical range, and the terminal-velocity variants return 0.
        /// </summary>
        internal virtual double? GetVerticalRange(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            return null;
        }

        internal virtual double GetVerticalRangeAt0Dot3Mps(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            return 0d;
        }

        internal virtual double GetVerticalRangeAt0Dot5Mps(AirDiffuserDataIn dataIn, AirDiffuserDataOut currentDataOut)
        {
            return 0d;
        }

        /// <summary>
        /// Without ceiling effect the critical velocity is 0, and the abstract override is not
        /// called.
        /// </summary>
        internal double GetCriticalVelocity(bool withCeilingEffect, double roomSupplyAirDt)
        {
            if (!withCeilingEffect)
                return 0d;

            return GetCriticalVelocityWithCeilingEffect(roomSupplyAirDt);
        }

        /// <summary>
        /// Builds an input with the last listed size, the first entry of each enabled option list,
        /// and the lowest airflow, horizontal range and temperature difference. For width and
        /// height products the last size is the widest width and its tallest height, since those
        /// lists are sorted ascending. The size is set first because GetAirflowRange needs it to
        /// find the effective surface.
        /// </summary>
        public virtual AirDiffuserDataIn CreateDefaultDataIn(string productId)
        {
            var defaultAirDiffuserDataIn = new AirDiffuserDataIn {ProductId = productId};

            if (Properties.UseCommercialSizes)
            {
                List<string> commercialSizes = GetSupportedCommercialSizesPrivate();
                defaultAirDiffuserDataIn.CommercialSize = commercialSizes[commercialSizes.Count - 1];
            }
            else if (Properties.UseLengthAndSlotsSizes)
            {
                List<string> commercialSizes = GetSupportedCommercialSizesPrivate();
                defaultAirDiffuserDataIn.CommercialSize = commercialSizes[commercialSizes.Count - 1];
                // Slot sizes come in two forms. Example: "600x3V" splits into 600 and "3V", giving
                // width 600 and 3 slots once "V" is removed; "3/600" gives 3 slots and width 600.
                // Any other part count throws.
                if (defaultAirDiffuserDataIn.CommercialSize.Contains("x"))
                {
                    //Ancho x Slots
                    string[] sizeParts = defaultAirDiffuserDataIn.CommercialSize.Split("x");
                    if (sizeParts.Length != 2)
                        throw new Exception("CreateDefaultDataIn()");
                    
                    defaultAirDiffuserDataIn.Width = Convert.ToInt32(sizeParts[0]);
                    defaultAirDiffuserDataIn.Slots = Convert.ToInt32(sizeParts[1].Replace("V", ""));
                }
                else
                {
                    //Slots/Ancho
                    string[] sizeParts = defaultAirDiffuserDataIn.CommercialSize.Split("/");
                    if (sizeParts.Length != 2)
                        throw new Exception("CreateDefaultDataIn()");

                    defaultAirDiffuserDataIn.Slots = Convert.ToInt32(sizeParts[0]);
                    defaultAirDiffuserDataIn.Width = Convert.ToInt32(sizeParts[1]);
                }
            }
            else
            {
                // Heights depend on the width, so the width is chosen first.
                List<int> widths = GetSupportedWidthsPrivate();
                defaultAirDiffuserDataIn.Width = widths[widths.Count - 1];

                List<int> heights = GetSupportedHeightsPrivate(defaultAirDiffuserDataIn.Width);
                defaultAirDiffuserDataIn.Height = heights[heights.Count - 1];
            }

            // Element 0 is read here and below, so each enabled option list must hold at least one
            // entry.
            if (Properties.UseBladeEffect())
                defaultAirDiffuserDataIn.BladeOption = GetSupportedBladeOptions()[0];
            
            // The airflow depends on the size chosen above, while the other minimums come from the
            // coefficient table.
            defaultAirDiffuserDataIn.Airflow = GetAirflowRange(defaultAirDiffuserDataIn).MinValue;
            defaultAirDiffuserDataIn.HorizontalRange = GetHorizontalRangeInterval().MinValue;
            defaultAirDiffuserDataIn.WithCeilingEffect = Properties.UseCeilingEffect;
            defaultAirDiffuserDataIn.RoomSupplyAirDt = GetRoomSupplyAirDtRange().MinValue;

            if (Properties.UseDamperEffect())
                defaultAirDiffuserDataIn.DamperOption = GetSupportedDamperOptions()[0];

            if (Properties.UseDiffuserFunction())
                defaultAirDiffuserDataIn.DiffuserFunction = GetSupportedDiffuserFunctions()[0];

            // UseAirStreamOutlet receives the input, so the values set above can decide whether an
            // outlet is chosen.
            if (Properties.UseAirStreamOutlet(defaultAirDiffuserDataIn))
                defaultAirDiffuserDataIn.AirStreamOutlet = GetSupportedAirStreamOutlets(defaultAirDiffuserDataIn)[0];

            if (Properties.UsePlenumCorrection())
                defaultAirDiffuserDataIn.PlenumOption = GetSupportedPlenumOptions()[0];

            // Runs last, so subclass defaults can read and replace what the base has set.
            FillDefaultDataInWithDefaultOptions(defaultAirDiffuserDataIn);
            return defaultAirDiffuserDataIn;
        }

        /// <summary>
        /// Works on a clone so the caller's airflow is kept. The velocity comes from the size's
        /// effective surface, and an unsupported size throws.
        /// </summary>
        public double GetPressureDropByAirflow(AirDiffuserDataIn dataIn, double airflowM3Ph)
        {
            AirDiffuserDataIn clonedIn = dataIn.Clone();
            clonedIn.Airflow = airflowM3Ph;
            double velocityMps = GetAirVelocity(clonedIn);
            return GetPressureDrop(clonedIn, velocityMps);
        }

        /// <summary>
        /// Finds, by bisection between this size's airflow limits, the airflow whose pressure drop
        /// matches the target; this assumes pressure drop rises with airflow. Returns -1 when the
        /// target is above the drop at the maximum airflow or below the drop at the minimum.
        /// </summary>
        public double GetAirflowFromPressureDrop(AirDiffuserDataIn dataIn, double pressureDrop)
        {
            //get the airflow range
            TorrelioInterval airflowRange = GetAirflowRange(dataIn);
            double aMax = airflowRange.MaxValue;
            double aMin = airflowRange.MinValue;

            //check the limits
            double pressureDropAtMaxAirflow = GetPressureDropByAirflow(dataIn, aMax);
            // The limits compared here are the whole-number airflows from GetAirflowRange.
            if (pressureDrop > pressureDropAtMaxAirflow)
                return -1d;

            double pressureDropAtMinAirflow = GetPressureDropByAirflow(dataIn, aMin);
            if (pressureDrop < pressureDropAtMinAirflow)
                return -1d;

            //return the medium airflow
            double aMed = (aMax + aMin) / 2.0; //initial aMed employed for searching

            double pressM = GetPressureDropByAirflow(dataIn, aMed); //initial pressM employed for searching
            double pressureDropError = Math.Abs(pressM - pressureDrop); //initial error employed for filtering

            // Stops when the drop is within 0.04 of the target or after 25 rounds, whichever comes
            // first. The last midpoint is returned even if it is still outside the tolerance.
            for (int i = 0; pressureDropError > 0.04 && i < 25; i++) //advanced search (25 repetitions limit)
            {
                // Each branch moves one bound to the midpoint, then sets the midpoint of the new
                // interval. Example: limits 100 and 300 give a first midpoint of 200; if its drop
                // is too low, the lower bound becomes 200 and the next midpoint 250.
                if (pressM < pressureDrop)
                {
                    aMin = aMed;
                    aMed += (aMax - aMin) / 2.0;
                }
                else
                {
                    aMax = aMed;
                    aMed -= (aMax - aMin) / 2.0;
                }

                pressM = GetPressureDropByAirflow(dataIn, aMed);
                pressureDropError = Math.Abs(pressM - pressureDrop);
            }

            return aMed;
        }

        /// <summary>
        /// Option strings come from the configuration row and are split on ";". A disabled option
        /// gives an empty list, as in the four methods below.
        /// </summary>
        public List<string> GetSupportedBladeOptions()
        {
            if (Properties.UseBladeEffect())
                return Properties.BladeOptions.CsvToList(";");

            return new List<string>();
        }

        public List<string> GetSupportedDamperOptions()
        {
            if (Properties.UseDamperEffect())
                return Properties.DamperOptions.CsvToList(";");

            return new List<string>();
        }

        public List<string> GetSupportedAirStreamOutlets(AirDiffuserDataIn dataIn)
        {
            if (Properties.UseAirStreamOutlet(dataIn))
                return Properties.AirStreamOutlets.CsvToList(";");

            return new List<string>();
        }

        public List<string> GetSupportedDiffuserFunctions()
        {
            if (Properties.UseDiffuserFunction())
                return Properties.DiffuserFunctions.CsvToList(";");

            return new List<string>();
        }

        public List<string> GetSupportedPlenumOptions()
        {
            if (Properties.UsePlenumCorrection())
                return Properties.PlenumOptions.CsvToList(";");

            return new List<string>();
        }

        /// <summary>
        /// By default each list offers a single None (Standard for finishes); subclasses override
        /// these to offer more.
        /// </summary>
        public virtual List<DamperType> GetSupportedDamperTypes()
        {
            return new List<DamperType> { DamperType.None };
        }

        public virtual List<DamperControlType> GetSupportedDamperControlTypes()
        {
            return new List<DamperControlType> { DamperControlType.None };
        }

        public virtual List<MountingType> GetSupportedMountingTypes()
        {
            return new List<MountingType> { MountingType.None };
        }

        public virtual List<FixingType> GetSupportedFixingTypes()
        {
            return new List<FixingType> { FixingType.None };
        }

        public virtual List<PlenumType> GetSupportedPlenumTypes()
        {
            return new List<PlenumType> { PlenumType.None };
        }

        public virtual List<FinishType> GetSupportedFinishTypes()
        {
            return new List<FinishType> { FinishType.Standard };
        }

        /// <summary>
        /// Returns null if ObjectServices.Clone gives back an object that is not an
        /// AirDiffuserBase.
        /// </summary>
        public AirDiffuserBase Clone()
        {
            return ObjectServices.Clone(this) as AirDiffuserBase;
        }

        /// <summary>
        /// Reads this id's configuration row and loads the table names and property values. Flags
        /// are stored as integers, and only 1 counts as true.
        /// </summary>
        private void Init()
        {
            Properties = new AirDiffuserProperties();

            string filter = "ProductId='" + _productId + "'";
            DataTable dataTable = DataBase.GetProductsConfigDataTable();
            dataTable = DataBase.Select(dataTable, filter);

            // Rows[0] is the first row for the id; with no such row this throws, so every id that
            // CreateAirDiffuser accepts needs a configuration row.
            _dataTableName = dataTable.Rows[0]["DataTableName"].ToString();
            _calcsTableName = dataTable.Rows[0]["CalcTableName"].ToString();
            
            Properties.SizeFormat = dataTable.Rows[0]["SizeFormat"].ToString();

            Properties.UseCeilingEffect = (Convert.ToInt32(dataTable.Rows[0]["UseCeilingEffect"]) == 1);
            Properties.UseHorizontalRangeAsInput = (Convert.ToInt32(dataTable.Rows[0]["UseHorizontalRangeAsInput"]) == 1);
            Properties.UseDt = (Convert.ToInt32(dataTable.Rows[0]["UseDt"]) == 1);
            Properties.BladeOptions = dataTable.Rows[0]["BladeOptions"].ToString();
            Properties.DamperOptions = dataTable.Rows[0]["DamperOptions"].ToString();
            Properties.AirStreamOutlets = dataTable.Rows[0]["AirStreamOutlets"].ToString();
            Properties.PlenumOptions = dataTable.Rows[0]["PlenumCorrection"].ToString();
            Properties.DiffuserFunctions = dataTable.Rows[0]["DiffuserFunction"].ToString();
            Properties.PhotoFileName = dataTable.Rows[0]["PhotoFileName"].ToString();
        }
        
        /// <summary>
        /// Loads the same fields as Init(), but from a configuration table passed in rather than
        /// the one DataBase supplies.
        /// </summary>
        private void Init(DataTable configDataTable)
        {
            Properties = new AirDiffuserProperties();
            
            string filter = "ProductId='" + _productId + "'";
            DataTable dataTable = configDataTable;
            dataTable = DataBase.Select(dataTable, filter);

            _dataTableName = dataTable.Rows[0]["DataTableName"].ToString();
            _calcsTableName = dataTable.Rows[0]["CalcTableName"].ToString();

            Properties.SizeFormat = dataTable.Rows[0]["SizeFormat"].ToString();

            Properties.UseCeilingEffect = (Convert.ToInt32(dataTable.Rows[0]["UseCeilingEffect"]) == 1);
            Properties.UseHorizontalRangeAsInput = (Convert.ToInt32(dataTable.Rows[0]["UseHorizontalRangeAsInput"]) == 1);
            Properties.UseDt = (Convert.ToInt32(dataTable.Rows[0]["UseDt"]) == 1);
            Properties.BladeOptions = dataTable.Rows[0]["BladeOptions"].ToString();
            Properties.DamperOptions = dataTable.Rows[0]["DamperOptions"].ToString();
            Properties.AirStreamOutlets = dataTable.Rows[0]["AirStreamOutlets"].ToString();
            Properties.PlenumOptions = dataTable.Rows[0]["PlenumCorrection"].ToString();
            Properties.DiffuserFunctions = dataTable.Rows[0]["DiffuserFunction"].ToString();
            Properties.PhotoFileName = dataTable.Rows[0]["PhotoFileName"].ToString();
        }

        /// <summary>
        /// Lists the Id values for commercial and slot products, ordered by EffectiveSurface; other
        /// products get an empty list. That order drives the less-or-equal walk in
        /// GetAirDiffuserCalculations and the last-element default in CreateDefaultDataIn.
        /// </summary>
        private List<string> GetSupportedCommercialSizesPrivate()
        {
            if (!Properties.UseCommercialSizes && !Properties.UseLengthAndSlotsSizes)
                return new List<string>();

            // Distinct Ids are taken before sorting, so each commercial size appears once.
            DataTable dataTable = DataBase.SelectDistinct(GetDataTable(), "Id");
            dataTable = DataBase.Sort(dataTable, "EffectiveSurface");

            return dataTable.Rows.Cast<DataRow>().Select(dr =>
                                                         dr["Id"].ToString()).ToList();
        }

        /// <summary>
        /// Empty for commercial-size products; otherwise the distinct L values. Callers take the
        /// last element as the largest width.
        /// </summary>
        private List<int> GetSupportedWidthsPrivate()
        {
            if (Properties.UseCommercialSizes)
                return new List<int>(); //models that employs commercial sizes does not employ width/height format

            DataTable dataTable = DataBase.SelectDistinct(GetDataTable(), "L");
            List<int> rList =
                dataTable.Rows.Cast<DataRow>().Select(dr =>
                                                      Convert.ToInt32(dr["L"])).ToList();
            // List.Sort puts the widths in ascending order.
            rList.Sort();
            
            return rList;
        }

        /// <summary>
        /// Heights are read only from rows with the given width, so an unknown width gives an empty
        /// list.
        /// </summary>
        private List<int> GetSupportedHeightsPrivate(int width)
        {
            if (Properties.UseCommercialSizes)
                return new List<int>(); //models that employs commercial sizes does not employ width/height format

            var filter = string.Format("L={0}", width);
            DataTable fDataTable = DataBase.Select(GetDataTable(), filter);
            fDataTable = DataBase.SelectDistinct(fDataTable, "H");
            List<int> rList =
                fDataTable.Rows.Cast<DataRow>().Select(dr =>
                                                       Convert.ToInt32(dr["H"])).ToList();
            rList.Sort();
            
            return rList;
        }

        /// <summary>
        /// Slot counts for one width, sorted ascending; empty for products without slot sizes or
        /// for an unknown width.
        /// </summary>
        private List<int> GetSupportedSlotsPrivate(int width)
        {
            if (!Properties.UseLengthAndSlotsSizes)
                return new List<int>();

            var filter = string.Format("L={0}", width);
            DataTable fDataTable = DataBase.Select(GetDataTable(), filter);
            fDataTable = DataBase.SelectDistinct(fDataTable, "Slots");
            List<int> rList =
                fDataTable.Rows.Cast<DataRow>().Select(dr =>
                                                       Convert.ToInt32(dr["Slots"])).ToList();
            rList.Sort();

            return rList;
        }

        /// <summary>
        /// Both table names are set in Init, so these helpers work only on a constructed instance.
        /// </summary>
        protected DataTable GetDataTable()
        {
            return DataBase.GetDataTable(_dataTableName);
        }

        protected DataTable GetCalcDataTable()
        {
            return DataBase.GetDataTable(_calcsTableName);
        }

        /// <summary>
        /// Loads the coefficient row with the given id and builds the matching function. Columns a0
        /// to a5 are all converted, even for the two-coefficient types, so every row needs a
        /// numeric value in each. A missing id fails at Rows[0].
        /// </summary>
        protected ITorrelioFunction GetTorrelioFunction(string id)
        {
            string filter = string.Format("Id='{0}'", id);

            DataRow dr = DataBase.Select(GetCalcDataTable(), filter).Rows[0];

            string type = dr["Ftype"].ToString();
            double a0 = Convert.ToDouble(dr["a0"]);
            double a1 = Convert.ToDouble(dr["a1"]);
            double a2 = Convert.ToDouble(dr["a2"]);
            double a3 = Convert.ToDouble(dr["a3"]);
            double a4 = Convert.ToDouble(dr["a4"]);
            double a5 = Convert.ToDouble(dr["a5"]);

            // Three function types are known: potential and ln use a0 and a1 only, and polynomial
            // uses all six coefficients.
            switch (type)
            {
                case "potential":
                    {
                        return new TorrelioPotential(a0, a1);
                    }
                case "polynomial":
                    {
                        return new TorrelioPolynomial(a0, a1, a2, a3, a4, a5);
                    }
                case "ln":
                    {
                        return new TorrelioLn(a0, a1);
                    }
                // Any other Ftype fails, with its name in the message.
                default:
                    {
                        throw new NotSupportedException(string.Format("Ftype = {0} not supported.", type));
                    }
            }
        }
    }
}
