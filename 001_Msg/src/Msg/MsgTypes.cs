/*
 * Declares pixel shader kinds, with PixelShaderTypeNum equal to the ten kinds before it. It also
 * declares internal interfaces in which an input proto is a state-machine proto that also reports
 * whether it is the main one.
 */
namespace Msg
{
    public enum FlashPixelShaderType
    {
        PixelShaderTypePolygon = 0,
        PixelShaderTypeTexture = 1,
        PixelShaderTypeGrayScaleTexture = 2,
        PixelShaderTypeRenderTarget = 3,
        PixelShaderTypeGrayScaleRenderTarget = 4,
        PixelShaderTypeMask = 5,
        PixelShaderTypeBinaryTexture = 6,
        PixelShaderTypeBinaryTextureRenterTarget = 7,
        PixelShaderTypeBinaryTextureMul = 8,
        PixelShaderTypeBinaryTextureMulRenterTarget = 9,
        PixelShaderTypeNum = 10,
    }

    internal interface IInputProto : IStateMachineProto
    {
        bool IsMain { get; }
    }

    internal interface IStateMachineProto
    {
        bool IsActive { get; }
    }
}
