/*
 * Models a four-level RPN stack of Register objects, slot 0 being X and slot 3 being T. Push
 * shifts every slot up and drops the old T. Pop shifts down and repeats T into the top slot, so
 * the stack never runs empty.
 */
namespace WRPN
{
    public class CStack
    {
        private const int STACK_SIZE = 4;
        private Register[] pfvReg = new Register[STACK_SIZE];

        public CStack()
        {
            for (int i = 0; i < STACK_SIZE; i++)
            {
                pfvReg[i] = new Register();
            }
        }

        public CStack(int size, BigInt.ArithMode mode)
        {
            for (int i = 0; i < STACK_SIZE; i++)
            {
                pfvReg[i] = new Register(size, mode);
            }
        }

        public Register Peek()
        {
            return pfvReg[0];
        }

        public Register Pop()
        {
            Register Result = pfvReg[0];
            for (int i = 0; i < (STACK_SIZE - 1); i++)
            {
                pfvReg[i] = pfvReg[i + 1];
            }
            // After the shift Z and T hold one object, so slot 3 takes its Copy() and the two
            // slots stop sharing a reference.
            pfvReg[STACK_SIZE - 1] = pfvReg[STACK_SIZE - 1].Copy();
            return Result;
        }

        public void Push(Register val)
        {
            // Runs top down so no slot is overwritten before it moves: pushing 5 onto
            // X=1,Y=2,Z=3,T=4 gives 5,1,2,3.
            for (int i = STACK_SIZE - 2; i >= 0; i--)
            {
                pfvReg[i + 1] = pfvReg[i];
            }
            pfvReg[0] = val;
        }

        public Register X
        {
            get { return pfvReg[0]; }
            set { pfvReg[0] = value; }
        }

        public Register Y
        {
            get { return pfvReg[1]; }
            set { pfvReg[1] = value; }
        }

        public Register Z
        {
            get { return pfvReg[2]; }
            set { pfvReg[2] = value; }
        }

        public Register T
        {
            get { return pfvReg[3]; }
            set { pfvReg[3] = value; }
        }

        public Register[] ToArray()
        {
            Register[] Result = new Register[STACK_SIZE];
            for (int i = 0; i < STACK_SIZE; i++)
            {
                // Reverses the order, so index 0 holds T and index 3 holds X.
                Result[STACK_SIZE - 1 - i] = pfvReg[i];
            }
            return Result;
        }
    } // class CStack
}
