/*
 * A user control that shows every supported air diffuser model as a card, lets the user narrow the
 * cards by product family with radio buttons, and records the clicked model in a copy of a project
 * item. Init(projectItem, parentForm) must run first: it clones the item, keeps the main form, and
 * with events suspended loads texts, applies the theme, builds the family list and the cards, and
 * then attaches handlers. A card click stores its diffuser in the clone and asks the main form to
 * close the selector, while Back sets the clone to null before closing. Family filters test
 * substrings of each model's FamilyId.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TORRELIO.EasyAirDiffusers;
using TORRELIO.WinEasyHVAC.Common.Ui;
using TORRELIO.WinEasyHVAC.Controls;
using TORRELIO.WinEasyHVAC.ProjectModel;
using TORRELIO.WinEasyHVAC.Services;

namespace TORRELIO.WinEasyHVAC.AirDiffusers
{
    public partial class AirDiffuserSelectorControl : TorrelioControlBase
    {
        /// <summary>
        /// The clone made in Init, returned by GetAirDiffuserProjectItem: it gets the picked
        /// diffuser as Data, or becomes null when Back is pressed.
        /// </summary>
        private ProjectItem _projectItem;
        private MainForm _parentForm;
        private AirDiffuserBase _diffuser;

        /// <summary>
        /// One card per supported model, built by InitProducts; the family filter changes only
        /// their Visible flags.
        /// </summary>
        private List<TorrelioCard> _diffusersCards;
        /// <summary>
        /// Filled by InitFamilies; AddEventHandlers walks it, so it must exist before handlers are
        /// attached.
        /// </summary>
        private List<RadioButton> _radioButtonsFamilies;

        public AirDiffuserSelectorControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only the two headers are set here; the family button texts are set in InitFamilies.
        /// </summary>
        public override void LoadTexts()
        {
            base.LoadTexts();

            _lblHeader1.Text = Translator.GetText("ProductFamilies");
            _lblHeader2.Text = Translator.GetText("SelectYourProduct");
        }

        public override void ApplyTheme()
        {
            base.ApplyTheme();

            _pnlLeft.BackColor = Program.AppTheme.HighLightColor2;

            _pnlCentralLeft.BackColor = Program.AppTheme.HighLightColor3;
            _pnlCentralLeft.ForeColor = Program.AppTheme.ThemeForeColor;

            _pnlFlowLayout.BackColor = Program.AppTheme.ElegantColor;
            
            // The other family buttons copy their style from _rbAll, so _rbAll must be styled
            // before the copies.
            Program.AppTheme.ApplyStyleToFlatRadioButton(_rbAll, _pnlCentralLeft.ForeColor, _pnlCentralLeft.BackColor, _pnlCentralLeft.BackColor, Program.AppTheme.HighLightColor);
            Program.AppTheme.CopyStyleFromFlatControl(_rbAll, _rbSupplyGrilles);
            Program.AppTheme.CopyStyleFromFlatControl(_rbAll, _rbSupplyDiffusers);
            Program.AppTheme.CopyStyleFromFlatControl(_rbAll, _rbSpecialDiffusers);
            Program.AppTheme.CopyStyleFromFlatControl(_rbAll, _rbExhaustElements);
            Program.AppTheme.CopyStyleFromFlatControl(_rbAll, _rbNozzles);
            Program.AppTheme.CopyStyleFromFlatControl(_rbAll, _rbAirIntakes);
            Program.AppTheme.CopyStyleFromFlatControl(_rbAll, _rbOverPressureDampers);
            Program.AppTheme.CopyStyleFromFlatControl(_rbAll, _rbVolumeControlDampers);
            Program.AppTheme.CopyStyleFromFlatControl(_rbAll, _rbPlenumBoxes);
            Program.AppTheme.CopyStyleFromFlatControl(_rbAll, _rbRotationals);
            Program.AppTheme.CopyStyleFromFlatControl(_rbAll, _rbLinears);
            Program.AppTheme.CopyStyleFromFlatControl(_rbAll, _rbNozzles);
        }

        /// <summary>
        /// Runs once from Init; running it again would attach every handler a second time.
        /// </summary>
        private void AddEventHandlers()
        {
            _btnBack.Click += _btnBack_Click;
            
            foreach (RadioButton rb in _radioButtonsFamilies)
            {
                rb.CheckedChanged += rbFamily_CheckedChanged;
            }
        }

        private void _btnBack_Click(object sender, EventArgs e)
        {
            // A null item tells the caller that reads GetAirDiffuserProjectItem that nothing was
            // chosen.
            _projectItem = null;
            _parentForm.CloseAirDiffuserSelector();
        }

        private void TemplateCard_Click(object sender, EventArgs e)
        {
            var card = sender as TorrelioCard;
            if (card == null)
                return;

            // The Tag holds the diffuser instance built in CreateAirDiffuserCard; any other sender
            // or Tag is ignored.
            var diffuser = card.Tag as AirDiffuserBase;
            if (diffuser == null)
                return;

            _diffuser = diffuser;
            // Only the clone changes; the caller's own project item is left as it was.
            _projectItem.Data = _diffuser;
            _parentForm.CloseAirDiffuserSelector();
        }

        void rbFamily_CheckedChanged(object sender, EventArgs e)
        {
            // Returns early while events are suspended, as they are during Init.
            if (!CaptureEvents())
                return;

            var rb = sender as RadioButton;
            if (rb == null)
                return;

            foreach (var card in _diffusersCards)
            {
                // All makes every card visible, including cards whose Tag is not a diffuser.
                if (rb.Name == _rbAll.Name)
                {
                    card.Visible = true;
                    continue;
                }

                var diffuser = card.Tag as AirDiffuserBase;
                if (diffuser == null)
                    continue;

                // Tests are ordinal substring matches, so families overlap: a FamilyId containing
                // "Diffusers.Nozzle" also contains "Diffuser" and so shows under special diffusers
                // too. A card whose FamilyId matches no test for the chosen family is hidden.
                string familyId = diffuser.GetModelInfo().FamilyId;

                if (rb.Name == _rbSupplyGrilles.Name)
                    card.Visible = familyId.Contains("Grilles.Supply");
                else if (rb.Name == _rbSupplyDiffusers.Name)
                    card.Visible = familyId.Contains("Diffuser") && familyId.Contains("Supply");
                else if (rb.Name == _rbSpecialDiffusers.Name)
                    card.Visible = familyId.Contains("Diffuser");
                else if (rb.Name == _rbExhaustElements.Name)
                    card.Visible = familyId.Contains("Exhaust");
                else if (rb.Name == _rbNozzles.Name)
                    card.Visible = familyId.Contains("Diffusers.Nozzle");
                else if (rb.Name == _rbAirIntakes.Name)
                    card.Visible = familyId.Contains("AirIntake");
                else if (rb.Name == _rbOverPressureDampers.Name)
                    card.Visible = familyId.Contains("Dampers.Overpressure");
                else if (rb.Name == _rbVolumeControlDampers.Name)
                    card.Visible = familyId.Contains("Dampers.VolumeControl");
                else if (rb.Name == _rbPlenumBoxes.Name)
                    card.Visible = familyId.Contains("Plenum");
                else if (rb.Name == _rbRotationals.Name)
                    card.Visible = familyId.Contains("Diffusers.Rotational");
                else if (rb.Name == _rbLinears.Name)
                    card.Visible = familyId.Contains("Diffusers.Linear");
            }
        }

        internal void Init(ProjectItem projectItem, MainForm parentForm)
        {
            // Working on a clone keeps the caller's item unchanged unless the caller takes the
            // result back.
            _projectItem = projectItem.CloneProjectItem();
            _parentForm = parentForm;
            Init();
        }

        /// <summary>
        /// Gives the clone with the chosen diffuser, the untouched clone if no card was clicked, or
        /// null after Back.
        /// </summary>
        internal ProjectItem GetAirDiffuserProjectItem()
        {
            return _projectItem;
        }
        
        /// <summary>
        /// Setup runs between SuspendEvents and ResumeEvents so the checked change made in
        /// InitFamilies does not run the filter.
        /// </summary>
        private void Init()
        {
            SuspendEvents();

            LoadTexts();
            ApplyTheme();

            // InitFamilies must come before AddEventHandlers, which iterates the list it creates.
            InitFamilies();
            InitProducts();
            AddEventHandlers();

            ResumeEvents();
        }

        /// <summary>
        /// Fills the family list with _rbAll first; filtering compares button names, so the Tag set
        /// on _rbAll is not used by it.
        /// </summary>
        private void InitFamilies()
        {
            _radioButtonsFamilies = new List<RadioButton>();

            // Checking All here matches the cards, which InitProducts creates visible.
            _rbAll.Checked = true;
            _rbAll.Tag = "AllProducts";
            _rbAll.Text = Translator.GetText("AllProducts");
            _radioButtonsFamilies.Add(_rbAll);

            _rbSupplyGrilles.Text = Translator.GetText("Grilles.Supply");
            _radioButtonsFamilies.Add(_rbSupplyGrilles);
            
            _rbSupplyDiffusers.Text = Translator.GetText("SupplyDiffusers");
            _radioButtonsFamilies.Add(_rbSupplyDiffusers);
            
            _rbSpecialDiffusers.Text = Translator.GetText("SpecialDiffusers");
            _radioButtonsFamilies.Add(_rbSpecialDiffusers);
            
            _rbExhaustElements.Text = Translator.GetText("ExhaustElements");
            _radioButtonsFamilies.Add(_rbExhaustElements);
            
            _rbNozzles.Text = Translator.GetText("Diffusers.Nozzle");
            _radioButtonsFamilies.Add(_rbNozzles);

            _rbAirIntakes.Text = Translator.GetText("AirIntakes");
            _radioButtonsFamilies.Add(_rbAirIntakes);
            
            _rbOverPressureDampers.Text = Translator.GetText("OverPressureDampers");
            _radioButtonsFamilies.Add(_rbOverPressureDampers);
            
            _rbVolumeControlDampers.Text = Translator.GetText("DampersVolumeControl");
            _radioButtonsFamilies.Add(_rbVolumeControlDampers);
            
            _rbPlenumBoxes.Text = Translator.GetText("Plenums");
            _radioButtonsFamilies.Add(_rbPlenumBoxes);

            _rbRotationals.Text = Translator.GetText("Diffusers.Rotational");
            _radioButtonsFamilies.Add(_rbRotationals);

            _rbLinears.Text = Translator.GetText("Diffusers.Linear");
            _radioButtonsFamilies.Add(_rbLinears);
        }

        private void InitProducts()
        {
            // Clearing first keeps a repeated Init from adding a second set of cards.
            _pnlFlowLayout.Controls.Clear();
            _diffusersCards = new List<TorrelioCard>();
            
            var diffusers = AirDiffuserBase.GetSupportedAirDiffuserModels();
            foreach (var model in diffusers)
            {
                var diffuserCard = CreateAirDiffuserCard(model);
                diffuserCard.Visible = true;
                _diffusersCards.Add(diffuserCard);
                _pnlFlowLayout.Controls.Add(diffuserCard);
            }
        }

        /// <summary>
        /// Builds a 200 by 240 card named after the product id, holding a new diffuser instance in
        /// Tag so a click can hand that instance over.
        /// </summary>
        private TorrelioCard CreateAirDiffuserCard(AirDiffuserModelInfo airDiffuserModelInfo)
        {
            var modelId = airDiffuserModelInfo.ProductId;
            var diffuser = AirDiffuserBase.CreateAirDiffuser(modelId);
            // The photo is found among the program's images by its file name without the
            // extension.
            Image img = Program.GetResourceImage(diffuser.Properties.PhotoFileName);

            var card = new TorrelioCard
            {
                Size = new Size(200, 240),
                Tag = diffuser,
                Name = modelId,
            };

            string description;

            try
            {
                // The description key is the product id followed by "_SmallDescription".
                description = Translator.GetText(string.Format("{0}_SmallDescription", modelId));
            }
            catch (Exception)
            {
                // Any failure to get the text leaves the card with an empty description.
                description = string.Empty;
            }

            card.Init(img, modelId, description);
            card.Click += TemplateCard_Click;
            return card;
        }
    }
}
