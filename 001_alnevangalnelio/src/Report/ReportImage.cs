/*
 * Describes an image placed in a report: its type, a variable name, the data source name and
 * select path it is associated with, the raw image bytes, and a height and width. The Loader
 * attribute ties the type to ReportImageLoader. A copy constructor carries over every field.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.report.enums;
using alnevan.galnelio.report.loader;
using System;

namespace alnevan.galnelio.report
{
    [Loader(typeof(ReportImageLoader))]
    public class ReportImage
    {
        #region Public Properties

        /// <summary>
        /// Each field is read and written only through the matching property, and no property
        /// checks or transforms its value.
        /// </summary>
        private ReportImageType _type;
        private string _variableName;
        private string _dataSourceName;
        private string _selectPath;
        /// <summary>
        /// Null until bytes are assigned. When the source's array is null, the copy constructor
        /// skips the assignment and the copy keeps its own null.
        /// </summary>
        private byte[] _imageData;
        /// <summary>
        /// Height and Width are plain ints, start at 0 and accept any value, including negatives.
        /// </summary>
        private int _height;
        private int _width;

        public ReportImageType Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        public string VariableName
        {
            get
            {
                return _variableName;
            }
            set
            {
                _variableName = value;
            }
        }

        public string DataSourceName
        {
            get
            {
                return _dataSourceName;
            }
            set
            {
                _dataSourceName = value;
            }
        }

        public string SelectPath
        {
            get
            {
                return _selectPath;
            }
            set
            {
                _selectPath = value;
            }
        }

        public byte[] ImageData
        {
            get
            {
                return _imageData;
            }
            set
            {
                _imageData = value;
            }
        }

        public int Height
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
            }
        }

        public int Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
            }
        }
        #endregion

        /// <summary>
        /// A new image has the default Type, null strings and bytes, and a Height and Width of 0.
        /// </summary>
        public ReportImage()
        {
        }

        /// <summary>
        /// The copy shares the ImageData array with the source, so changing bytes in one changes
        /// the other. Height and Width are copied as well.
        /// </summary>
        public ReportImage(ReportImage reportImage)
        {
            this.Type = reportImage.Type;
            this.DataSourceName = reportImage.DataSourceName;
            this.SelectPath = reportImage.SelectPath;

            if (reportImage.ImageData != null)
            {
                this.ImageData = reportImage.ImageData;
            }

            this.VariableName = reportImage.VariableName;
            this.Height = reportImage.Height;
            this.Width = reportImage.Width;
        }
    }
}
