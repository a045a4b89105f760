/*
 * Presents an image resource, stored as a Base64 string in Data, as a tree node and an inspector
 * item. The Image property converts between that string and a frozen WPF bitmap on every get and
 * set, so the text form is the only stored state. Name edits are validated and copied into
 * DisplayName. Initialization adds a Remove menu entry that defers to the parent node.
 */
using Gemini.Framework;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.ui;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Media.Imaging;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Image;

public class ImageViewModel : ResourceViewModel<ImageFile>, ICloneableViewModel
{
    public override Uri IconSource => ImageSourceHelper.GetResource("Image.png");

    /// <summary>
    /// Assigning the current name does nothing. A name rejected by IsValidName throws before the
    /// resource or DisplayName changes, so a failed rename leaves both as they were.
    /// </summary>
    public override string Name
    {
        get => Resource.Name;
        set
        {
            if (Resource.Name != value)
            {
                if (!ViewModel.Shell.ApplicationService.IsValidName(value))
                {
                    throw new Exception("Invalid Name");
                }
                Resource.Name = value;
                DisplayName = value;
                DirtyNotifyOfPropertyChange(nameof(Name));
            }
        }
    }

    [Browsable(false)]
    public string Data
    {
        get => Resource.Data;
        set
        {
            if (Resource.Data != value)
            {
                Resource.Data = value;
                DirtyNotifyOfPropertyChange(nameof(Data));
            }
        }
    }

    [Browsable(false)]
    public BitmapImage Image
    {
        // Decodes Data anew on every read, so each caller gets a fresh frozen bitmap. Null or
        // empty Data gives null, and text that is not valid Base64 makes Convert.FromBase64String
        // throw a FormatException.
        get
        {
            if (string.IsNullOrEmpty(Data))
            {
                return null;
            }

            var bytes = Convert.FromBase64String(Data);
            var image = new BitmapImage();
            using (var stream = new MemoryStream(bytes))
            {
                stream.Position = 0;
                image.BeginInit();
                image.CreateOptions = BitmapCreateOptions.PreservePixelFormat;
                // OnLoad makes EndInit read all the pixels immediately, which lets the using block
                // dispose the MemoryStream straight after.
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.UriSource = null;
                image.StreamSource = stream;
                image.EndInit();
            }
            // Freezing makes the bitmap immutable, so it can be shared across threads and
            // bindings.
            image.Freeze();
            return image;
        }
        set
        {
            // Rewinds the bitmap's source stream, copies its full length and stores the bytes as
            // Base64; for example, 300 bytes become 400 characters. Setting Data already reports
            // Data, and the extra Image notice makes bindings read the newly decoded bitmap.
            var stream = value.StreamSource;
            stream.Position = 0;
            var bytes = new byte[stream.Length];
            stream.Read(bytes, 0, (int)stream.Length);
            Data = Convert.ToBase64String(bytes);
            DirtyNotifyOfPropertyChange(nameof(Image));
        }
    }

    public override bool CanOpen => false;

    public ImageViewModel(ImageFile image)
        : base(image)
    {
    }

    protected override void OnInitializeViewModel()
    {
        DisplayName = Name;

        TreeMenuItems.Add(new TreeItemMenuViewModel
        {
            Name = "Remove",
            Label = "Remove",
            CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
            ExecuteAction = () => ParentViewModel.Children.Remove(this)
        });

        base.OnInitializeViewModel();
    }

    protected override void OnUninitializeViewModel()
    {
        base.OnUninitializeViewModel();
    }

    protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
    {
        return base.CreateInspectableObjectBuilder().WithCollapsibleGroup(
            GeneralCategory,
            (CollapsibleGroupBuilder g) => g
                .WithEditor(
                    this,
                    a => a.Image,
                    new BitmapSourceEditorViewModel { Filter = "Images|*.gif;*.jpg;*.png" }));
    }

    /// <summary>
    /// The parent argument is not used; the copy wraps a new ImageFile built from the current
    /// resource.
    /// </summary>
    ViewModel ICloneableViewModel.Clone(ViewModel parent) => new ImageViewModel(new ImageFile(Resource));
}
