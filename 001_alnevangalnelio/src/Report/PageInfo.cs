/*
 * Turns a page-size enum value into a fixed width, height and unit. The constructor is private, so
 * the static GetPageInfo switch is the only way to get an instance. Each call builds a new one, so
 * changing its settable properties leaves other instances alone.
 */
using System;
using alnevan.galnelio.report.enums;

namespace alnevan.galnelio.report
{
    public class PageInfo
    {
        private PageSizeEnum _pageSize;
        private UnitsEnum _units;
        private double _width;
        private double _height;

        private PageInfo(PageSizeEnum pageSize, UnitsEnum units, double width, double height)
        {
            this.PageSize = pageSize;
            this.Units = units;
            this.Width = width;
            this.Height = height;
        }

        public PageSizeEnum PageSize
        {
            get { return _pageSize; }
            set { _pageSize = value; }
        }

        public UnitsEnum Units
        {
            get { return _units; }
            set { _units = value; }
        }

        public double Width
        {
            get { return this._width; }
            set { this._width = value; }
        }

        public double Height
        {
            get { return this._height; }
            set { this._height = value; }
        }

        public static PageInfo GetPageInfo(PageSizeEnum pageSizeEnum)
        {
            // Every case is width by height with width the smaller value; for example, Legal gives
            // Width 8.5 and Height 14.
            switch (pageSizeEnum)
            {
                case PageSizeEnum.EightAndHalfByEleven:
                    return new PageInfo(pageSizeEnum, UnitsEnum.English, 8.5, 11);

                case PageSizeEnum.Legal:
                    return new PageInfo(pageSizeEnum, UnitsEnum.English, 8.5, 14);
                    
                case PageSizeEnum.ElevenBySeventeen:
                    return new PageInfo(pageSizeEnum, UnitsEnum.English, 11, 17);

                // A4 and A5 are also tagged English, with their sizes as 8.27 by 11.69 and 5.83 by
                // 8.27 in that unit.
                case PageSizeEnum.A4:
                    return new PageInfo(pageSizeEnum, UnitsEnum.English, 8.27, 11.69);
                
                case PageSizeEnum.A5:
                    return new PageInfo(pageSizeEnum, UnitsEnum.English, 5.83, 8.27);
                
                // Any other value throws a plain Exception, including an integer cast that names
                // no member.
                default:
                    throw new Exception("Unknown page size!");
            }
        }
    }
}
