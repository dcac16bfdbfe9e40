namespace TORRELIO.EasyAirDiffusers {
    /// <summary>
    /// Damper control type.
    /// </summary>
    public enum DamperControlType {
        /// <summary>
        /// Control mode, kept separate from DamperType, which describes the physical damper.
        /// </summary>
        None,
        ManualControl,
        ToMotorize,
        Motorized
    }

    /// <summary>
    /// Damper type.
    /// </summary>
    public enum DamperType {
        /// <summary>
        /// None is the value intakes use as their default.
        /// </summary>
        None,
        Manual,
        Motorized,
        SlidingExhaust,
        SlidingSupply,
        CircularButterfly,
        SquareButterfly,
        Sliding,
        CircularW,
        Nozzle
    }

    /// <summary>
    /// Finish type.
    /// </summary>
    public enum FinishType {
        /// <summary>
        /// Standard is the default finish for intakes.
        /// </summary>
        Standard,
        GalvanizedSteel,
        LacquedRal7001,
        Alb,
        Aln
    }

    /// <summary>
    /// Fixing type.
    /// </summary>
    public enum FixingType {
        /// <summary>
        /// None is the value intakes use as their default.
        /// </summary>
        None,
        Concealed,
        Visible
    }

    /// <summary>
    /// Mounting type.
    /// </summary>
    public enum MountingType {
        /// <summary>
        /// None is the value intakes use as their default.
        /// </summary>
        None,
        Frame,
        Bridge,
        BridgeWithoutPlenum,
        BridgeButterflyDamper,
        FrameWithFilter
    }

    /// <summary>
    /// Plenum type.
    /// </summary>
    public enum PlenumType {
        /// <summary>
        /// The variants combine a horizontal or vertical orientation with a circular neck, no
        /// regulation, or regulation.
        /// </summary>
        None,
        HorizontalCircularNeck,
        VerticalCircularNeck,
        HorizontalWithoutRegulation,
        VerticalWithoutRegulation,
        HorizontalRegulation,
        VerticalRegulation
    }

    /// <summary>
    /// Error codes that GetCalculation sets on the result; 0 means no error.
    /// </summary>
    public enum AirDiffuserErrors {
        None,
        Velocity,
        HorizontalRange,
        RoomSupplyAirDt,
        SizeLimit
    }
}
