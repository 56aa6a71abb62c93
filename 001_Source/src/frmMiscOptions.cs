/*
 * Dialog that copies settings from the static Options groups into its checkboxes, radio buttons
 * and text boxes when built, and writes them back only when OK is pressed and both renaming tags
 * pass validation. The constructor loads the values and cmdOK_Click saves them, while cancelling
 * closes without touching Options. The help button opens a help topic instead of the standard help
 * mode.
 */
using System;
using System.Windows.Forms;

internal class frmMiscOptions : BaseForm {
    private System.ComponentModel.IContainer components = null;
    
    public frmMiscOptions() {
        InitializeComponent();
        // The designer leaves a placeholder caption, so the real title is set here after
        // InitializeComponent has run.
        this.Text = "Miscellaneous Options";

        txtConflictRenamingTag.Text = Options.Common.ConflictRenamingTag;
        // Puts the caret at the start of the loaded tag text.
        txtConflictRenamingTag.SelectionStart = 0;
        // The designer checks Suffix by default. Checking Prefix here clears Suffix, because radio
        // buttons in the same group box exclude each other.
        if (Options.Common.UseSuffixForConflictRenaming) {
            optConflictRenamingSuffix.Checked = true;
        }
        else {
            optConflictRenamingPrefix.Checked = true;
        }

        txtKeywordRenamingTag.Text = Options.KeywordRenaming.KeywordRenamingTag;
        if (Options.KeywordRenaming.UseSuffixForKeywordRenaming) {
            optKeywordRenamingSuffix.Checked = true;
        }
        else {
            optKeywordRenamingPrefix.Checked = true;
        }

        // Three radio buttons are mapped from two flags, and the bitmasking flag is tested first,
        // so it wins if both are true. For example, bitmasking false and increase true selects the
        // larger-type option, and both false selects the corresponding-type option.
        if (Options.JavaOutput.ConvertUnsignedTypesToBitMaskedSignedTypes) {
            optUnsignedTypeToSignedWithBitmasking.Checked = true;
        }
        else if (Options.JavaOutput.IncreaseUnsignedTypesToNextSignedTypeSize) {
            optUnsignedTypeToLargerSignedType.Checked = true;
        }
        else {
            optUnsignedTypeToCorrespondingSignedType.Checked = true;
        }

        chkConvertStdOptionalWithPrimitiveTypeArgsToWrapperTypes.Checked = Options.Library.ConvertOptionalWithPrimitiveTypeArgsToWrapperTypes;
        chkCopyNonCodeFiles.Checked = Options.Common.CopyNonCodeFilesInFolderConversions;

        chkExpandMacrosInline.Checked = Options.CppInput.ExpandFunctionMacrosInline;
        chkIncludeCommentedDefineMacro.Checked = Options.CppInput.IncludeCommentedOriginalDefineMacro;
        chkDetectCopyAssignmentOrConstruction.Checked = Options.CppInput.DetectCopyAssignmentOrConstruction;
        chkTrueFalseMacrosToBoolLiterals.Checked = Options.CppInput.TrueFalseMacrosToBoolLiterals;
        chkConvertBOOLTypedefToBool.Checked = Options.CppInput.ConvertBOOLtoBool;
        chkConvertCharacterPointersToStrings.Checked = Options.CppInput.ConvertCharPointersToStrings;
        chkConvertCharacterArraysToStrings.Checked = Options.CppInput.ConvertCharArraysToStrings;
        chkGenericTypeInference.Checked = Options.JavaOutput.GenericTypeInference;
        chkAssumeUsingNamespaceStdForSnippets.Checked = Options.CppInput.AssumeUsingNamespaceStdForSnippets;
        chkMethodOverloadsForOptionalParameters.Checked = Options.JavaOutput.MethodOverloadsForOptionalParameters;
        chkConvertToTextBlocks.Checked = Options.JavaOutput.ConvertToTextBlocks;

        txtFileExtensions.Text = Options.CppInput.FileExtensionStringTag;
    }

    /// <summary>
    /// Setting Cancel stops the form from entering its context-help pointer mode after the topic is
    /// shown.
    /// </summary>
    protected override void OnHelpButtonClicked(System.ComponentModel.CancelEventArgs e) {
        base.OnHelpButtonClicked(e);
        HelpLauncher.ShowHelpTopic("misc-options");
        e.Cancel = true;
    }

    private void cmdOK_Click(object sender, EventArgs e) {
        // The tag is checked in trimmed form, and the same trimmed text is what gets saved.
        // Nothing is written to Options until both tag checks pass, so a failed check keeps the
        // dialog open and leaves the earlier settings unchanged.
        if (!Options.Common.IsValidRenamingTag(txtConflictRenamingTag.Text.Trim())) {
            MessageBoxHelper.Show(this, "Enter a conflict renaming tag.");
            txtConflictRenamingTag.Focus();
            return;
        }
        
        bool isMatchingTag;
        // The keyword tag is checked against the conflict tag. isMatchingTag picks the message, so
        // a tag equal to the conflict tag reports the clash rather than asking for a tag.
        if (!Options.KeywordRenaming.IsValidRenamingTag(txtKeywordRenamingTag.Text.Trim(), txtConflictRenamingTag.Text.Trim(), out isMatchingTag)) {
            if (isMatchingTag)
                MessageBoxHelper.Show(this, "The keyword renaming tag cannot be identical to the conflict renaming tag.");
            else
                MessageBoxHelper.Show(this, "Enter a keyword renaming tag.");

            txtKeywordRenamingTag.Focus();
            return;
        }

        Options.Common.ConflictRenamingTag = txtConflictRenamingTag.Text.Trim();
        Options.Common.UseSuffixForConflictRenaming = optConflictRenamingSuffix.Checked;

        Options.KeywordRenaming.KeywordRenamingTag = txtKeywordRenamingTag.Text.Trim();
        Options.KeywordRenaming.UseSuffixForKeywordRenaming = optKeywordRenamingSuffix.Checked;

        // Reverses the mapping used on load: when neither flag is set, the
        // corresponding-signed-type choice is stored. Only one radio in the group can be checked,
        // so at most one flag is true.
        Options.JavaOutput.ConvertUnsignedTypesToBitMaskedSignedTypes = optUnsignedTypeToSignedWithBitmasking.Checked;
        Options.JavaOutput.IncreaseUnsignedTypesToNextSignedTypeSize = optUnsignedTypeToLargerSignedType.Checked;

        Options.Library.ConvertOptionalWithPrimitiveTypeArgsToWrapperTypes = chkConvertStdOptionalWithPrimitiveTypeArgsToWrapperTypes.Checked;
        Options.Common.CopyNonCodeFilesInFolderConversions = chkCopyNonCodeFiles.Checked;

        Options.CppInput.ExpandFunctionMacrosInline = chkExpandMacrosInline.Checked;
        Options.CppInput.IncludeCommentedOriginalDefineMacro = chkIncludeCommentedDefineMacro.Checked;
        Options.CppInput.DetectCopyAssignmentOrConstruction = chkDetectCopyAssignmentOrConstruction.Checked;
        Options.CppInput.TrueFalseMacrosToBoolLiterals = chkTrueFalseMacrosToBoolLiterals.Checked;
        Options.CppInput.ConvertBOOLtoBool = chkConvertBOOLTypedefToBool.Checked;
        Options.CppInput.ConvertCharPointersToStrings = chkConvertCharacterPointersToStrings.Checked;
        Options.CppInput.ConvertCharArraysToStrings = chkConvertCharacterArraysToStrings.Checked;
        Options.JavaOutput.GenericTypeInference = chkGenericTypeInference.Checked;
        Options.CppInput.AssumeUsingNamespaceStdForSnippets = chkAssumeUsingNamespaceStdForSnippets.Checked;
        Options.JavaOutput.MethodOverloadsForOptionalParameters = chkMethodOverloadsForOptionalParameters.Checked;
        Options.JavaOutput.ConvertToTextBlocks = chkConvertToTextBlocks.Checked;
        // The extension list is stored trimmed but not otherwise checked. The label asks for
        // semicolon-delimited values.
        Options.CppInput.FileExtensionStringTag = txtFileExtensions.Text.Trim();
        
        // OK tells the caller that Options was updated. The Cancel button and Escape close the
        // dialog with DialogResult.Cancel, which the designer sets.
        DialogResult = DialogResult.OK;
        Close();
    }

    private void cmdCancel_Click(object sender, EventArgs e) {
        // The button's own DialogResult is Cancel, so the caller sees a cancelled dialog.
        Close();
    }
    
    /// <summary>
    /// Disposes the components container only when disposing managed resources and when one exists,
    /// then lets the base form release its controls.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing && (components != null))
            components.Dispose();

        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout: the three option groups are nested in panel3 with the checkboxes. Layout
    /// is suspended while controls are added and resumed at the end. The file-extension box sits
    /// below panel3's visible height, so the panel's AutoScroll is what makes it reachable.
    /// </summary>
    private void InitializeComponent() {
        this.cmdCancel = new Button();
        this.cmdOK = new Button();
        this.panel3 = new System.Windows.Forms.Panel();
        this.chkConvertStdOptionalWithPrimitiveTypeArgsToWrapperTypes = new System.Windows.Forms.CheckBox();
        this.chkConvertToTextBlocks = new System.Windows.Forms.CheckBox();
        this.chkMethodOverloadsForOptionalParameters = new System.Windows.Forms.CheckBox();
        this.chkCopyNonCodeFiles = new System.Windows.Forms.CheckBox();
        this.groupBox5 = new System.Windows.Forms.GroupBox();
        this.optUnsignedTypeToLargerSignedType = new System.Windows.Forms.RadioButton();
        this.optUnsignedTypeToCorrespondingSignedType = new System.Windows.Forms.RadioButton();
        this.optUnsignedTypeToSignedWithBitmasking = new System.Windows.Forms.RadioButton();
        this.groupBox1 = new System.Windows.Forms.GroupBox();
        this.optConflictRenamingPrefix = new System.Windows.Forms.RadioButton();
        this.optConflictRenamingSuffix = new System.Windows.Forms.RadioButton();
        this.txtConflictRenamingTag = new System.Windows.Forms.TextBox();
        this.groupBox3 = new System.Windows.Forms.GroupBox();
        this.optKeywordRenamingPrefix = new System.Windows.Forms.RadioButton();
        this.optKeywordRenamingSuffix = new System.Windows.Forms.RadioButton();
        this.txtKeywordRenamingTag = new System.Windows.Forms.TextBox();
        this.chkConvertCharacterArraysToStrings = new System.Windows.Forms.CheckBox();
        this.chkConvertCharacterPointersToStrings = new System.Windows.Forms.CheckBox();
        this.chkAssumeUsingNamespaceStdForSnippets = new System.Windows.Forms.CheckBox();
        this.chkGenericTypeInference = new System.Windows.Forms.CheckBox();
        this.chkIncludeCommentedDefineMacro = new System.Windows.Forms.CheckBox();
        this.chkExpandMacrosInline = new System.Windows.Forms.CheckBox();
        this.chkConvertBOOLTypedefToBool = new System.Windows.Forms.CheckBox();
        this.chkTrueFalseMacrosToBoolLiterals = new System.Windows.Forms.CheckBox();
        this.chkDetectCopyAssignmentOrConstruction = new System.Windows.Forms.CheckBox();
        this.txtFileExtensions = new System.Windows.Forms.TextBox();
        this.label1 = new System.Windows.Forms.Label();
        this.panel3.SuspendLayout();
        this.groupBox5.SuspendLayout();
        this.groupBox1.SuspendLayout();
        this.groupBox3.SuspendLayout();
        this.SuspendLayout();
        // 
        // cmdCancel
        // 
        this.cmdCancel.DialogResult = DialogResult.Cancel;
        this.cmdCancel.Location = new System.Drawing.Point(656, 658);
        this.cmdCancel.Name = "cmdCancel";
        this.cmdCancel.Size = new System.Drawing.Size(100, 32);
        this.cmdCancel.TabIndex = 26;
        this.cmdCancel.Text = "Cancel";
        this.cmdCancel.UseVisualStyleBackColor = true;
        this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
        // 
        // cmdOK
        // 
        this.cmdOK.Location = new System.Drawing.Point(551, 658);
        this.cmdOK.Name = "cmdOK";
        this.cmdOK.Size = new System.Drawing.Size(100, 32);
        this.cmdOK.TabIndex = 25;
        this.cmdOK.Text = "OK";
        this.cmdOK.UseVisualStyleBackColor = true;
        this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
        // 
        // panel3
        // 
        this.panel3.AutoScroll = true;
        this.panel3.BackColor = System.Drawing.SystemColors.Window;
        this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.panel3.Controls.Add(this.chkConvertStdOptionalWithPrimitiveTypeArgsToWrapperTypes);
        this.panel3.Controls.Add(this.chkConvertToTextBlocks);
        this.panel3.Controls.Add(this.chkMethodOverloadsForOptionalParameters);
        this.panel3.Controls.Add(this.chkCopyNonCodeFiles);
        this.panel3.Controls.Add(this.groupBox5);
        this.panel3.Controls.Add(this.groupBox1);
        this.panel3.Controls.Add(this.groupBox3);
        this.panel3.Controls.Add(this.chkConvertCharacterArraysToStrings);
        this.panel3.Controls.Add(this.chkConvertCharacterPointersToStrings);
        this.panel3.Controls.Add(this.chkAssumeUsingNamespaceStdForSnippets);
        this.panel3.Controls.Add(this.chkGenericTypeInference);
        this.panel3.Controls.Add(this.chkIncludeCommentedDefineMacro);
        this.panel3.Controls.Add(this.chkExpandMacrosInline);
        this.panel3.Controls.Add(this.chkConvertBOOLTypedefToBool);
        this.panel3.Controls.Add(this.chkTrueFalseMacrosToBoolLiterals);
        this.panel3.Controls.Add(this.chkDetectCopyAssignmentOrConstruction);
        this.panel3.Controls.Add(this.txtFileExtensions);
        this.panel3.Controls.Add(this.label1);
        this.panel3.Location = new System.Drawing.Point(15, 15);
        this.panel3.Name = "panel3";
        this.panel3.Size = new System.Drawing.Size(741, 633);
        this.panel3.TabIndex = 0;
        // 
        // chkConvertStdOptionalWithPrimitiveTypeArgsToWrapperTypes
        // 
        this.chkConvertStdOptionalWithPrimitiveTypeArgsToWrapperTypes.Location = new System.Drawing.Point(12, 307);
        this.chkConvertStdOptionalWithPrimitiveTypeArgsToWrapperTypes.Name = "chkConvertStdOptionalWithPrimitiveTypeArgsToWrapperTypes";
        this.chkConvertStdOptionalWithPrimitiveTypeArgsToWrapperTypes.Size = new System.Drawing.Size(649, 24);
        this.chkConvertStdOptionalWithPrimitiveTypeArgsToWrapperTypes.TabIndex = 3;
        this.chkConvertStdOptionalWithPrimitiveTypeArgsToWrapperTypes.Text = "Convert std::optional to wrapper types if the type argument is primitive";
        this.chkConvertStdOptionalWithPrimitiveTypeArgsToWrapperTypes.UseVisualStyleBackColor = true;
        // 
        // chkConvertToTextBlocks
        // 
        this.chkConvertToTextBlocks.Location = new System.Drawing.Point(12, 607);
        this.chkConvertToTextBlocks.Name = "chkConvertToTextBlocks";
        this.chkConvertToTextBlocks.Size = new System.Drawing.Size(484, 24);
        this.chkConvertToTextBlocks.TabIndex = 39;
        this.chkConvertToTextBlocks.Text = "Convert raw string literals to Java 15 text blocks";
        this.chkConvertToTextBlocks.UseMnemonic = false;
        this.chkConvertToTextBlocks.UseVisualStyleBackColor = true;
        // 
        // chkMethodOverloadsForOptionalParameters
        // 
        this.chkMethodOverloadsForOptionalParameters.Location = new System.Drawing.Point(12, 582);
        this.chkMethodOverloadsForOptionalParameters.Name = "chkMethodOverloadsForOptionalParameters";
        this.chkMethodOverloadsForOptionalParameters.Size = new System.Drawing.Size(484, 24);
        this.chkMethodOverloadsForOptionalParameters.TabIndex = 38;
        this.chkMethodOverloadsForOptionalParameters.Text = "Generate method overloads for optional parameters";
        this.chkMethodOverloadsForOptionalParameters.UseMnemonic = false;
        this.chkMethodOverloadsForOptionalParameters.UseVisualStyleBackColor = true;
        // 
        // chkCopyNonCodeFiles
        // 
        this.chkCopyNonCodeFiles.Location = new System.Drawing.Point(12, 332);
        this.chkCopyNonCodeFiles.Name = "chkCopyNonCodeFiles";
        this.chkCopyNonCodeFiles.Size = new System.Drawing.Size(381, 24);
        this.chkCopyNonCodeFiles.TabIndex = 4;
        this.chkCopyNonCodeFiles.Text = "Copy non-code files in folder conversions";
        this.chkCopyNonCodeFiles.UseVisualStyleBackColor = true;
        // 
        // groupBox5
        // 
        this.groupBox5.Controls.Add(this.optUnsignedTypeToLargerSignedType);
        this.groupBox5.Controls.Add(this.optUnsignedTypeToCorrespondingSignedType);
        this.groupBox5.Controls.Add(this.optUnsignedTypeToSignedWithBitmasking);
        this.groupBox5.Location = new System.Drawing.Point(12, 172);
        this.groupBox5.Name = "groupBox5";
        this.groupBox5.Size = new System.Drawing.Size(538, 115);
        this.groupBox5.TabIndex = 2;
        this.groupBox5.TabStop = false;
        this.groupBox5.Text = "Conversion of unsigned integer types";
        // 
        // optUnsignedTypeToLargerSignedType
        // 
        this.optUnsignedTypeToLargerSignedType.Location = new System.Drawing.Point(30, 80);
        this.optUnsignedTypeToLargerSignedType.Name = "optUnsignedTypeToLargerSignedType";
        this.optUnsignedTypeToLargerSignedType.Size = new System.Drawing.Size(403, 24);
        this.optUnsignedTypeToLargerSignedType.TabIndex = 2;
        this.optUnsignedTypeToLargerSignedType.Text = "Convert to the next larger signed type";
        this.optUnsignedTypeToLargerSignedType.UseVisualStyleBackColor = true;
        // 
        // optUnsignedTypeToCorrespondingSignedType
        // 
        this.optUnsignedTypeToCorrespondingSignedType.Location = new System.Drawing.Point(30, 30);
        this.optUnsignedTypeToCorrespondingSignedType.Name = "optUnsignedTypeToCorrespondingSignedType";
        this.optUnsignedTypeToCorrespondingSignedType.Size = new System.Drawing.Size(403, 24);
        this.optUnsignedTypeToCorrespondingSignedType.TabIndex = 0;
        this.optUnsignedTypeToCorrespondingSignedType.Text = "Convert to the corresponding signed type";
        this.optUnsignedTypeToCorrespondingSignedType.UseVisualStyleBackColor = true;
        // 
        // optUnsignedTypeToSignedWithBitmasking
        // 
        this.optUnsignedTypeToSignedWithBitmasking.Location = new System.Drawing.Point(30, 55);
        this.optUnsignedTypeToSignedWithBitmasking.Name = "optUnsignedTypeToSignedWithBitmasking";
        this.optUnsignedTypeToSignedWithBitmasking.Size = new System.Drawing.Size(498, 24);
        this.optUnsignedTypeToSignedWithBitmasking.TabIndex = 1;
        this.optUnsignedTypeToSignedWithBitmasking.Text = "Convert to the corresponding signed type with bitmasking";
        this.optUnsignedTypeToSignedWithBitmasking.UseVisualStyleBackColor = true;
        // 
        // groupBox1
        // 
        this.groupBox1.Controls.Add(this.optConflictRenamingPrefix);
        this.groupBox1.Controls.Add(this.optConflictRenamingSuffix);
        this.groupBox1.Controls.Add(this.txtConflictRenamingTag);
        this.groupBox1.Location = new System.Drawing.Point(12, 12);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Size = new System.Drawing.Size(342, 70);
        this.groupBox1.TabIndex = 0;
        this.groupBox1.TabStop = false;
        this.groupBox1.Text = "Renaming tag for code element conflicts";
        // 
        // optConflictRenamingPrefix
        // 
        this.optConflictRenamingPrefix.Location = new System.Drawing.Point(239, 30);
        this.optConflictRenamingPrefix.Name = "optConflictRenamingPrefix";
        this.optConflictRenamingPrefix.Size = new System.Drawing.Size(97, 24);
        this.optConflictRenamingPrefix.TabIndex = 2;
        this.optConflictRenamingPrefix.Text = "Prefix";
        this.optConflictRenamingPrefix.UseVisualStyleBackColor = true;
        // 
        // optConflictRenamingSuffix
        // 
        this.optConflictRenamingSuffix.Checked = true;
        this.optConflictRenamingSuffix.Location = new System.Drawing.Point(144, 30);
        this.optConflictRenamingSuffix.Name = "optConflictRenamingSuffix";
        this.optConflictRenamingSuffix.Size = new System.Drawing.Size(87, 24);
        this.optConflictRenamingSuffix.TabIndex = 1;
        this.optConflictRenamingSuffix.TabStop = true;
        this.optConflictRenamingSuffix.Text = "Suffix";
        this.optConflictRenamingSuffix.UseVisualStyleBackColor = true;
        // 
        // txtConflictRenamingTag
        // 
        this.txtConflictRenamingTag.Location = new System.Drawing.Point(30, 30);
        this.txtConflictRenamingTag.Name = "txtConflictRenamingTag";
        this.txtConflictRenamingTag.Size = new System.Drawing.Size(86, 22);
        this.txtConflictRenamingTag.TabIndex = 0;
        // 
        // groupBox3
        // 
        this.groupBox3.Controls.Add(this.optKeywordRenamingPrefix);
        this.groupBox3.Controls.Add(this.optKeywordRenamingSuffix);
        this.groupBox3.Controls.Add(this.txtKeywordRenamingTag);
        this.groupBox3.Location = new System.Drawing.Point(12, 92);
        this.groupBox3.Name = "groupBox3";
        this.groupBox3.Size = new System.Drawing.Size(342, 70);
        this.groupBox3.TabIndex = 1;
        this.groupBox3.TabStop = false;
        this.groupBox3.Text = "Renaming tag for Java keyword conflicts";
        // 
        // optKeywordRenamingPrefix
        // 
        this.optKeywordRenamingPrefix.Location = new System.Drawing.Point(239, 30);
        this.optKeywordRenamingPrefix.Name = "optKeywordRenamingPrefix";
        this.optKeywordRenamingPrefix.Size = new System.Drawing.Size(97, 24);
        this.optKeywordRenamingPrefix.TabIndex = 2;
        this.optKeywordRenamingPrefix.Text = "Prefix";
        this.optKeywordRenamingPrefix.UseVisualStyleBackColor = true;
        // 
        // optKeywordRenamingSuffix
        // 
        this.optKeywordRenamingSuffix.Checked = true;
        this.optKeywordRenamingSuffix.Location = new System.Drawing.Point(144, 30);
        this.optKeywordRenamingSuffix.Name = "optKeywordRenamingSuffix";
        this.optKeywordRenamingSuffix.Size = new System.Drawing.Size(87, 24);
        this.optKeywordRenamingSuffix.TabIndex = 1;
        this.optKeywordRenamingSuffix.TabStop = true;
        this.optKeywordRenamingSuffix.Text = "Suffix";
        this.optKeywordRenamingSuffix.UseVisualStyleBackColor = true;
        // 
        // txtKeywordRenamingTag
        // 
        this.txtKeywordRenamingTag.Location = new System.Drawing.Point(30, 30);
        this.txtKeywordRenamingTag.Name = "txtKeywordRenamingTag";
        this.txtKeywordRenamingTag.Size = new System.Drawing.Size(86, 22);
        this.txtKeywordRenamingTag.TabIndex = 0;
        // 
        // chkConvertCharacterArraysToStrings
        // 
        this.chkConvertCharacterArraysToStrings.Location = new System.Drawing.Point(12, 507);
        this.chkConvertCharacterArraysToStrings.Name = "chkConvertCharacterArraysToStrings";
        this.chkConvertCharacterArraysToStrings.Size = new System.Drawing.Size(516, 24);
        this.chkConvertCharacterArraysToStrings.TabIndex = 32;
        this.chkConvertCharacterArraysToStrings.Text = "Convert char, wchar_t, && char16_t arrays to strings";
        this.chkConvertCharacterArraysToStrings.UseVisualStyleBackColor = true;
        // 
        // chkConvertCharacterPointersToStrings
        // 
        this.chkConvertCharacterPointersToStrings.Location = new System.Drawing.Point(12, 482);
        this.chkConvertCharacterPointersToStrings.Name = "chkConvertCharacterPointersToStrings";
        this.chkConvertCharacterPointersToStrings.Size = new System.Drawing.Size(516, 24);
        this.chkConvertCharacterPointersToStrings.TabIndex = 31;
        this.chkConvertCharacterPointersToStrings.Text = "Convert char, wchar_t, && char16_t pointers to strings";
        this.chkConvertCharacterPointersToStrings.UseVisualStyleBackColor = true;
        // 
        // chkAssumeUsingNamespaceStdForSnippets
        // 
        this.chkAssumeUsingNamespaceStdForSnippets.Location = new System.Drawing.Point(12, 557);
        this.chkAssumeUsingNamespaceStdForSnippets.Name = "chkAssumeUsingNamespaceStdForSnippets";
        this.chkAssumeUsingNamespaceStdForSnippets.Size = new System.Drawing.Size(516, 24);
        this.chkAssumeUsingNamespaceStdForSnippets.TabIndex = 37;
        this.chkAssumeUsingNamespaceStdForSnippets.Text = "Assume \'using namespace std\' for snippet conversions";
        this.chkAssumeUsingNamespaceStdForSnippets.UseVisualStyleBackColor = true;
        // 
        // chkGenericTypeInference
        // 
        this.chkGenericTypeInference.Location = new System.Drawing.Point(12, 532);
        this.chkGenericTypeInference.Name = "chkGenericTypeInference";
        this.chkGenericTypeInference.Size = new System.Drawing.Size(396, 24);
        this.chkGenericTypeInference.TabIndex = 36;
        this.chkGenericTypeInference.Text = "Use generic type inference (diamond syntax)";
        this.chkGenericTypeInference.UseMnemonic = false;
        this.chkGenericTypeInference.UseVisualStyleBackColor = true;
        // 
        // chkIncludeCommentedDefineMacro
        // 
        this.chkIncludeCommentedDefineMacro.Location = new System.Drawing.Point(12, 382);
        this.chkIncludeCommentedDefineMacro.Name = "chkIncludeCommentedDefineMacro";
        this.chkIncludeCommentedDefineMacro.Size = new System.Drawing.Size(497, 24);
        this.chkIncludeCommentedDefineMacro.TabIndex = 26;
        this.chkIncludeCommentedDefineMacro.Text = "Include commented original #define macros in output";
        this.chkIncludeCommentedDefineMacro.UseVisualStyleBackColor = true;
        // 
        // chkExpandMacrosInline
        // 
        this.chkExpandMacrosInline.Location = new System.Drawing.Point(12, 357);
        this.chkExpandMacrosInline.Name = "chkExpandMacrosInline";
        this.chkExpandMacrosInline.Size = new System.Drawing.Size(363, 24);
        this.chkExpandMacrosInline.TabIndex = 25;
        this.chkExpandMacrosInline.Text = "Expand #define function macros inline";
        this.chkExpandMacrosInline.UseVisualStyleBackColor = true;
        // 
        // chkConvertBOOLTypedefToBool
        // 
        this.chkConvertBOOLTypedefToBool.Location = new System.Drawing.Point(12, 457);
        this.chkConvertBOOLTypedefToBool.Name = "chkConvertBOOLTypedefToBool";
        this.chkConvertBOOLTypedefToBool.Size = new System.Drawing.Size(379, 24);
        this.chkConvertBOOLTypedefToBool.TabIndex = 30;
        this.chkConvertBOOLTypedefToBool.Text = "Convert BOOL typedef to boolean";
        this.chkConvertBOOLTypedefToBool.UseVisualStyleBackColor = true;
        // 
        // chkTrueFalseMacrosToBoolLiterals
        // 
        this.chkTrueFalseMacrosToBoolLiterals.Location = new System.Drawing.Point(12, 432);
        this.chkTrueFalseMacrosToBoolLiterals.Name = "chkTrueFalseMacrosToBoolLiterals";
        this.chkTrueFalseMacrosToBoolLiterals.Size = new System.Drawing.Size(488, 24);
        this.chkTrueFalseMacrosToBoolLiterals.TabIndex = 29;
        this.chkTrueFalseMacrosToBoolLiterals.Text = "Always convert TRUE/FALSE macros to true/false literals";
        this.chkTrueFalseMacrosToBoolLiterals.UseVisualStyleBackColor = true;
        // 
        // chkDetectCopyAssignmentOrConstruction
        // 
        this.chkDetectCopyAssignmentOrConstruction.Location = new System.Drawing.Point(12, 407);
        this.chkDetectCopyAssignmentOrConstruction.Name = "chkDetectCopyAssignmentOrConstruction";
        this.chkDetectCopyAssignmentOrConstruction.Size = new System.Drawing.Size(379, 24);
        this.chkDetectCopyAssignmentOrConstruction.TabIndex = 27;
        this.chkDetectCopyAssignmentOrConstruction.Text = "Detect copy assignment or construction";
        this.chkDetectCopyAssignmentOrConstruction.UseVisualStyleBackColor = true;
        // 
        // txtFileExtensions
        // 
        this.txtFileExtensions.Location = new System.Drawing.Point(524, 646);
        this.txtFileExtensions.Name = "txtFileExtensions";
        this.txtFileExtensions.Size = new System.Drawing.Size(175, 22);
        this.txtFileExtensions.TabIndex = 44;
        // 
        // label1
        // 
        this.label1.Location = new System.Drawing.Point(12, 648);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(508, 34);
        this.label1.TabIndex = 43;
        this.label1.Text = "C/C++ file extensions (use semi-colons to delimit values)";
        // 
        // frmMiscOptions
        // 
        this.AcceptButton = this.cmdOK;
        this.AutoScaleDimensions = new System.Drawing.SizeF(120f, 120f);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.CancelButton = this.cmdCancel;
        this.ClientSize = new System.Drawing.Size(769, 703);
        this.Controls.Add(this.panel3);
        this.Controls.Add(this.cmdCancel);
        this.Controls.Add(this.cmdOK);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.HelpButton = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "frmMiscOptions";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "<set at runtime>";
        this.panel3.ResumeLayout(false);
        this.panel3.PerformLayout();
        this.groupBox5.ResumeLayout(false);
        this.groupBox1.ResumeLayout(false);
        this.groupBox1.PerformLayout();
        this.groupBox3.ResumeLayout(false);
        this.groupBox3.PerformLayout();
        this.ResumeLayout(false);
    }
    /// <summary>
    /// These controls are created in InitializeComponent and read by name in the constructor and
    /// the OK handler. A control that is renamed must be renamed in all three places.
    /// </summary>
    private Button cmdCancel;
    private Button cmdOK;
    private System.Windows.Forms.Panel panel3;
    private System.Windows.Forms.GroupBox groupBox5;
    private System.Windows.Forms.RadioButton optUnsignedTypeToLargerSignedType;
    private System.Windows.Forms.RadioButton optUnsignedTypeToCorrespondingSignedType;
    private System.Windows.Forms.RadioButton optUnsignedTypeToSignedWithBitmasking;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.RadioButton optConflictRenamingPrefix;
    private System.Windows.Forms.RadioButton optConflictRenamingSuffix;
    private System.Windows.Forms.TextBox txtConflictRenamingTag;
    private System.Windows.Forms.GroupBox groupBox3;
    private System.Windows.Forms.RadioButton optKeywordRenamingPrefix;
    private System.Windows.Forms.RadioButton optKeywordRenamingSuffix;
    private System.Windows.Forms.TextBox txtKeywordRenamingTag;
    private System.Windows.Forms.CheckBox chkConvertCharacterArraysToStrings;
    private System.Windows.Forms.CheckBox chkConvertCharacterPointersToStrings;
    private System.Windows.Forms.CheckBox chkAssumeUsingNamespaceStdForSnippets;
    private System.Windows.Forms.CheckBox chkGenericTypeInference;
    private System.Windows.Forms.CheckBox chkIncludeCommentedDefineMacro;
    private System.Windows.Forms.CheckBox chkExpandMacrosInline;
    private System.Windows.Forms.CheckBox chkConvertBOOLTypedefToBool;
    private System.Windows.Forms.CheckBox chkTrueFalseMacrosToBoolLiterals;
    private System.Windows.Forms.CheckBox chkDetectCopyAssignmentOrConstruction;
    private System.Windows.Forms.TextBox txtFileExtensions;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.CheckBox chkCopyNonCodeFiles;
    private System.Windows.Forms.CheckBox chkMethodOverloadsForOptionalParameters;
    private System.Windows.Forms.CheckBox chkConvertToTextBlocks;
    private System.Windows.Forms.CheckBox chkConvertStdOptionalWithPrimitiveTypeArgsToWrapperTypes;
}
