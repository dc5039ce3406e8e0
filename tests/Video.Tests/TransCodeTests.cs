/*
 * Tests the video converter at three levels. The first is the TransCode aspect's drag-and-drop
 * acceleration, run through an in-process Runtime and checked in the decoder's per-user registry
 * value that UserSetting reads. The second is TC_Component and TC_Config, called directly on files
 * in the tests' data folder and on the registry. The third is the wizard's file step and property
 * view, built by reflection from the wizard assembly. FileTypes must run before TC_FileType is
 * looked up by name or the property view lists output types. Converting and the conversion test
 * both write the same clip.mpg in the data folder.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using VELVIVEX.CLI.Aspect.TransCode.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.Tests;
using VELVIVEX.UserJobs.Tests;
using Xunit;

namespace VELVIVEX.Video.Tests
{
    /// <summary>
    /// The video converter: its drag-and-drop acceleration through the Runtime (the decoder's per-user setting),
    /// and a conversion through the converter's component over the transcoder stand-in.
    /// </summary>
    public class TransCodeTests
    {
        /// <summary>
        /// The tests write this path under the machine hive, and the per-user copy is what
        /// UserSetting reads back.
        /// </summary>
        private const string Decoder = @"software\LANLETRA\MFTVDecoder";

        private static object UserSetting()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Decoder))
            {
                // Returns null when the user key is missing, which fails the asserts below against
                // 65 or 0.
                return key == null ? null : key.GetValue("TranscodeThreshold");
            }
        }

        [Fact]
        public void Drag_and_drop_acceleration_applied_on_the_page_is_kept_in_the_decoder_setting_and_reads_back()
        {
            using (RegistryKey machine = Registry.LocalMachine.CreateSubKey(Decoder))
            {
                // The machine-wide threshold of 65 is what turning acceleration on is expected to
                // copy to the user value; turning it off writes 0.
                machine.SetValue("TranscodeThreshold", 65);
            }
            using (InProcessRuntime runtime = new InProcessRuntime("RT_TransCode", "CLI.Aspect.TransCode.Graphics.Runtime"))
            {
                SAdapter adapter = runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0);
                STransCode transCode = adapter.IAdapter.GetSAspect(STransCode.AspectName) as STransCode;
                // Flips the current state, so a change is applied whichever state the Runtime
                // starts in.
                transCode.DragAndDrop.DragAndDropAccelaration.Requested = !transCode.DragAndDrop.DragAndDropAccelaration.Current;
                bool wanted = transCode.DragAndDrop.DragAndDropAccelaration.Requested;
                transCode.IAspect.Put(transCode, false, PutType.Client);
                runtime.Component.Apply();

                // The expected int is compared to the boxed registry value by Equals, so only an
                // int 65 or 0 passes, and a string "65" would not.
                Assert.Equal(wanted ? 65 : 0, UserSetting());
                // A fresh read from the adapter shows that the Runtime reads the value back, not
                // only that it wrote it.
                STransCode after = adapter.IAdapter.GetSAspect(STransCode.AspectName) as STransCode;
                Assert.Equal(wanted, after.DragAndDrop.DragAndDropAccelaration.Current);
            }
        }

        [Fact]
        public void Restore_factory_defaults_turns_drag_and_drop_acceleration_back_to_the_decoder_default()
        {
            using (RegistryKey machine = Registry.LocalMachine.CreateSubKey(Decoder))
            {
                machine.SetValue("TranscodeThreshold", 65);
            }
            using (InProcessRuntime runtime = new InProcessRuntime("RT_TransCode", "CLI.Aspect.TransCode.Graphics.Runtime"))
            {
                SAdapter adapter = runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0);
                STransCode transCode = adapter.IAdapter.GetSAspect(STransCode.AspectName) as STransCode;
                // Turns acceleration off first, so Factory has a change to undo and the user value
                // is 0 before it runs.
                transCode.DragAndDrop.DragAndDropAccelaration.Requested = false;
                transCode.IAspect.Put(transCode, false, PutType.Client);
                runtime.Component.Apply();
                Assert.Equal(0, UserSetting());

                // Restores defaults across the Runtime; for this aspect, the machine threshold is
                // copied back and acceleration reads as on.
                runtime.Component.Factory();

                Assert.Equal(65, UserSetting());
                STransCode after = adapter.IAdapter.GetSAspect(STransCode.AspectName) as STransCode;
                Assert.True(after.DragAndDrop.DragAndDropAccelaration.Current);
            }
        }

        [Fact]
        public void A_conversion_writes_the_destination_in_the_chosen_format_and_reports_its_end()
        {
            string source = Path.Combine(Host.DataHome, "clip.mpg");
            string destination = Path.Combine(Host.DataHome, "clip0.wmv");
            // A source of 200000 zero bytes; the destination must end up byte-for-byte equal to
            // it.
            File.WriteAllBytes(source, new byte[200000]);
            TC_Component component = new TC_Component();
            // Output type 5 is both the standard and the type passed to InitParam; the assert
            // after Encode checks that the standard was not reset.
            component.EncodingStandard = 5;
            component.InitParam(source, TC_FileType.GetInstance(5));
            component.EncodingDestination = destination;
            bool? cancelled = null;

            // The last argument is the end callback, and its flag is true for a cancelled
            // conversion. Encode must finish before it returns, since the asserts follow at once.
            // Assert.False on a bool? also fails while the flag is still null, that is, if the
            // callback never ran.
            component.Encode(null, null, null, byCancel => cancelled = byCancel);

            Assert.False(cancelled);
            Assert.Equal(5, component.EncodingStandard);
            Assert.Equal(File.ReadAllBytes(source), File.ReadAllBytes(destination));
        }

        [Fact]
        public void Converter_settings_saved_with_their_choices_load_back_from_the_registry()
        {
            TC_Property property = new TC_Property();
            property.AudioProperty = new TC_AudioProperty();
            property.SizeRestriction = 700;
            property.KeepAspectRatio = true;
            property.AspectRatioMode = TC_AspectRatio.ASPECT_RATIO_4_BY_3_LETTERBOX;
            property.AudioProperty.AudioChannelMode = TC_AudioChannel.AUDIO_CHANNEL_MODE_MONO;
            // Update saves these choices, and the fields are then overwritten, so the values
            // asserted below can come only from what was saved.
            TC_Config.Update(property);
            property.SizeRestriction = -1;
            property.KeepAspectRatio = false;
            property.AspectRatioMode = TC_AspectRatio.ASPECT_RATIO_AUTO;
            property.AudioProperty.AudioChannelMode = TC_AudioChannel.AUDIO_CHANNEL_MODE_AUTO;

            TC_Config.Initialize();

            Assert.Equal(700, TC_Config.Property.SizeRestriction);
            Assert.True(TC_Config.Property.KeepAspectRatio);
            Assert.Equal(TC_AspectRatio.ASPECT_RATIO_4_BY_3_LETTERBOX, TC_Config.Property.AspectRatioMode);
            Assert.Equal(TC_AudioChannel.AUDIO_CHANNEL_MODE_MONO, TC_Config.Property.AudioProperty.AudioChannelMode);
        }

        [Fact]
        public void Converter_settings_saved_in_an_earlier_run_load_at_start()
        {
            TC_Property property = new TC_Property();
            property.AudioProperty = new TC_AudioProperty();
            property.SizeRestriction = 700;
            property.AudioProperty.AudioChannelMode = TC_AudioChannel.AUDIO_CHANNEL_MODE_MONO;
            TC_Config.Update(property);
            // A new start: nothing has been saved in this run yet.
            typeof(TC_Config).GetField("_property", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);

            TC_Config.Initialize();

            Assert.Equal(700, TC_Config.Property.SizeRestriction);
            Assert.Equal(TC_AudioChannel.AUDIO_CHANNEL_MODE_MONO, TC_Config.Property.AudioProperty.AudioChannelMode);
        }

        /// <summary>The wizard's property view (UC_FileProperties) and one of its methods, run on the given arguments.</summary>
        private static object FileProperties(string method, params object[] arguments)
        {
            Type type = Type.GetType("VELVIVEX.CLI.Aspect.TransCode.Graphics.Wizard.UC_FileProperties, CLI.Aspect.TransCode.Graphics.Wizard");
            // The true argument lets Activator use a non-public constructor; each call makes a new
            // view, so no state carries between calls.
            return type.GetMethod(method).Invoke(Activator.CreateInstance(type, true), arguments);
        }

        /// <summary>A converter's component set up on a source file of the given size, for the given output type.</summary>
        private static TC_Component Converting(int size, int encodingStandard)
        {
            string source = Path.Combine(Host.DataHome, "clip.mpg");
            // Overwrites the clip.mpg that the conversion test also uses, at the size given.
            File.WriteAllBytes(source, new byte[size]);
            TC_Component component = new TC_Component();
            component.InitParam(source, TC_FileType.GetInstance(encodingStandard));
            component.EncodingStandard = encodingStandard;
            return component;
        }

        [Fact]
        public void The_converter_s_file_step_numbers_the_output_past_the_outputs_left_after_one_was_deleted()
        {
            // (the outputs clip0 and clip1 were made before; the user deleted clip0)
            string folder = Path.Combine(Host.DataHome, "converted");
            Directory.CreateDirectory(folder);
            // Only clip1 is left in the folder. The assert below requires that no file there
            // starts with the chosen destination's file name followed by a dot.
            File.WriteAllBytes(Path.Combine(folder, "clip1.mpg"), new byte[100]);
            string source = Path.Combine(Host.DataHome, "clip.mpg");
            File.WriteAllBytes(source, new byte[200000]);
            TC_Config.WriteOutputDirectory(folder);
            // The same fake form in WZUI's static field as in the wizard tests; the fake task
            // hands the step a panel of its own.
            typeof(WZUI).GetField("IWZForm_", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new Fake<IWZForm>().Object);
            Panel panel = new Panel { Size = new System.Drawing.Size(624, 310) };
            ITask task = new Fake<ITask>().On("get_IWZAspect", a => new Fake<IWZAspect>().On("get_PlugInPanel", b => panel).Object).Object;
            Assembly wizard = Assembly.Load("CLI.Aspect.TransCode.Graphics.Wizard");
            object strings = Activator.CreateInstance(wizard.GetType("VELVIVEX.CLI.Aspect.TransCode.Graphics.Wizard.UC_StringHolder"), true);
            TC_Component component = new TC_Component();
            // WZ_FileStep's constructor is non-public and takes the component and the wizard's
            // string holder.
            IStep fileStep = (IStep)Activator.CreateInstance(wizard.GetType("VELVIVEX.CLI.Aspect.TransCode.Graphics.Wizard.WZ_FileStep"),
                BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { component, strings }, null);
            fileStep.ShowStep(task);
            // (the source the user picked in the step's open-file dialog)
            panel.Controls.Find("txtInputFile", true)[0].Text = source;

            // Leaves the step as Finish does; the component's destination is read only after this.
            fileStep.HideStep(task, true);

            Assert.Empty(Directory.GetFiles(folder, Path.GetFileName(component.EncodingDestination) + ".*"));
        }

        [Fact]
        public void The_converter_s_output_summary_gives_the_estimated_size_its_property_list_gives()
        {
            FileTypes();
            TC_Component component = Converting(200000, 1);
            ListView list = new ListView();
            // Fills the list for output type 1; the third column of its first row is the estimated
            // size the summary must repeat.
            FileProperties("PopulateDestinationProperty", component, 1, list);
            string listed = list.Items[0].SubItems[2].Text;

            string summary = (string)FileProperties("UpdateProperty", component, false, list);

            Assert.Contains(listed, summary);
        }

        [Fact]
        public void The_converter_s_output_summary_names_the_audio_format_chosen()
        {
            FileTypes();
            TC_Component component = Converting(200000, 1);
            component.AudioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_MONO;
            // The summary must show mono at 32000 Hz as 32.000KHz, 16 Bit, Mono MPEG.
            component.AudioSampleRate = 32000;

            string summary = (string)FileProperties("UpdateProperty", component, false, new ListView());

            Assert.Contains("32.000KHz, 16 Bit, Mono MPEG", summary);
        }

        /// <summary>The output types as the wizard's file step names them (fourteen, one a type).</summary>
        internal static void FileTypes()
        {
            // Each element is written in place without being constructed first, which works
            // because FileTypeString elements exist as values in the new array.
            FileTypeString[] names = new FileTypeString[14];
            for (int i = 0; i < names.Length; i++)
            {
                names[i].Text = "Type " + i;
                names[i].Description = "Output type " + i;
            }
            // The names Type 0 to Type 13 are what GetInstance(string) looks up, so this must run
            // before that lookup.
            TC_FileType.Initialize(names);
        }

        [Fact]
        public void Each_audio_choice_the_PSP_type_offers_sets_the_24_kHz_it_is_labelled_with()
        {
            FileTypes();
            // (the PSP type, the ninth the file step names)
            TC_FileType psp = TC_FileType.GetInstance("Type 8");

            // Positions start at 1, so each position maps to AudioFormats[position - 1]; with 3
            // formats the loop checks positions 1, 2 and 3.
            for (int position = 1; position <= psp.AudioFormats.Length; position++)
            {
                int channelMode = 0, sampleRate = 0, encoding = 0;
                // The three values go in as 0, and SetFormat sets them for the chosen position,
                // including the sample rate checked below.
                psp.SetFormat(position, ref channelMode, ref sampleRate, ref encoding);

                Assert.StartsWith("24.000KHz", psp.AudioFormats[position - 1]);
                Assert.Equal(24000, sampleRate);
            }
        }
    }
}
